using System;
using System.Collections;
using Android.Runtime;

namespace Com.Ralraria.Barcodemanagerservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']"
	[Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner", "", "Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker")]
	public partial interface IBarcodeScanner : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='getScannerType']"
		[Register ("getScannerType", "()I", "GetGetScannerTypeHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int ScannerType { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='addDataListener']"
		[Register ("addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int AddDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='addStatusListener']"
		[Register ("addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int AddStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='claim']"
		[Register ("claim", "(JLjava/util/Map;)I", "GetClaim_JLjava_util_Map_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int Claim (long p0, global::System.Collections.IDictionary? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='close']"
		[Register ("close", "(J)I", "GetClose_JHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int Close (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='getFirmwareVersion']"
		[Register ("getFirmwareVersion", "(JZ[Ljava/lang/String;)I", "GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int GetFirmwareVersion (long p0, bool p1, string[]? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='getGlobalSettings']"
		[Register ("getGlobalSettings", "(Ljava/util/Map;)I", "GetGetGlobalSettings_Ljava_util_Map_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int GetGlobalSettings (global::System.Collections.IDictionary? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='pressSoftwareTrigger']"
		[Register ("pressSoftwareTrigger", "(JZ)I", "GetPressSoftwareTrigger_JZHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int PressSoftwareTrigger (long p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='removeDataListener']"
		[Register ("removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int RemoveDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='removeStatusListener']"
		[Register ("removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int RemoveStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeScanner']/method[@name='setGlobalSettings']"
		[Register ("setGlobalSettings", "(Ljava/util/Map;)I", "GetSetGlobalSettings_Ljava_util_Map_Handler:Com.Ralraria.Barcodemanagerservice.IBarcodeScannerInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetGlobalSettings (global::System.Collections.IDictionary? p0);
	}
}
