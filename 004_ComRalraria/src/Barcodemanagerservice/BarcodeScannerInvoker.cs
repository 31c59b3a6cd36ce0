/*
 * Wraps a Java scanner stub object so that C# code can call its methods through JNI. Every member
 * follows the same path. On first use it looks up the Java method's ID against class_ref and
 * caches it in a static field shared by all instances. It then marshals its arguments into a
 * stack-allocated JValue array, calls the method on this object's Handle and returns Java's int
 * result unchanged. Map and String[] arguments become temporary local JNI references that are
 * released in finally blocks, and the array is copied back afterwards so that Java's writes reach
 * the caller.
 */
using Android.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Com.Ralraria.Barcodemanagerservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']"
	[Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub", DoNotGenerateAcw=true)]
	internal class BarcodeScannerStubInvoker : global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub {

		/// <summary>
		/// Each of these method IDs starts at IntPtr.Zero and is filled in by the first call to its
		/// method. Because the fields are static, the lookup is done once for all instances. Each
		/// field name spells out the Java method name and its parameter types.
		/// </summary>
		static IntPtr id_getScannerType;
		static IntPtr id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		static IntPtr id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		static IntPtr id_claim_JLjava_util_Map_;
		static IntPtr id_close_J;
		static IntPtr id_getFirmwareVersion_JZarrayLjava_lang_String_;
		static IntPtr id_getGlobalSettings_Ljava_util_Map_;
		static IntPtr id_pressSoftwareTrigger_JZ;
		static IntPtr id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		static IntPtr id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		static IntPtr id_setGlobalSettings_Ljava_util_Map_;

		/// <summary>
		/// Wraps an existing Java object reference. The transfer value tells the base class whether
		/// it takes over that reference or must make its own, which decides who later deletes it.
		/// </summary>
		public BarcodeScannerStubInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Gives this invoker's own type to the Java.Lang.Object base as its threshold type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScannerStubInvoker); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='getScannerType' and count(parameter)=0]"
		public override unsafe int ScannerType {
			// The getter is tied to Java's getScannerType with the signature ()I: it takes no
			// arguments and returns an int, so no argument array is built.
			[Register ("getScannerType", "()I", "GetGetScannerTypeHandler")]
			get  {
				// The ID is zero only before the first call. The name and signature must match the
				// Java method exactly, or the lookup fails.
				if (id_getScannerType == IntPtr.Zero)
					id_getScannerType = JNIEnv.GetMethodID (class_ref, "getScannerType", "()I");
				try {
					// The int comes back exactly as Java produced it; no range check is made here.
					return JNIEnv.CallIntMethod (Handle, id_getScannerType);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='addDataListener' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.ralraria.barcodemanagerservice.IBarcodeDataListener']]"
		[Register ("addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
		public override unsafe int AddDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1)
		{
			if (id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
				id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			try {
				// stackalloc puts the arguments on this method's stack frame. That is enough,
				// because Java reads them only during the call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The listener goes to Java as its Java peer reference, not as the managed object.
				__args [1] = new JValue (p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
				return __rm;
			} finally {
				// KeepAlive holds p1 until the call has returned, so the garbage collector can't
				// collect the wrapper and release its Java peer while Java is still using it.
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='addStatusListener' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.ralraria.barcodemanagerservice.IScannerStatusListener']]"
		[Register ("addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
		public override unsafe int AddStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1)
		{
			// Follows the same pattern as AddDataListener, but takes a status listener.
			if (id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
				id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='claim' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.util.Map']]"
		[Register ("claim", "(JLjava/util/Map;)I", "GetClaim_JLjava_util_Map_Handler")]
		public override unsafe int Claim (long p0, global::System.Collections.IDictionary p1)
		{
			// The ID is looked up with the signature (JLjava/util/Map;)I: a long and a Map,
			// returning an int.
			if (id_claim_JLjava_util_Map_ == IntPtr.Zero)
				id_claim_JLjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "claim", "(JLjava/util/Map;)I");
			// ToLocalJniHandle builds a Java Map local reference from p1's entries. This happens
			// before the try, so the finally block can always release it.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_claim_JLjava_util_Map_, __args);
				return __rm;
			} finally {
				// The local reference is deleted even when the call throws, so repeated claims do
				// not keep JNI local references alive.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='close' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("close", "(J)I", "GetClose_JHandler")]
		public override unsafe int Close (long p0)
		{
			// Close sends only the long argument, with the signature (J)I.
			if (id_close_J == IntPtr.Zero)
				id_close_J = JNIEnv.GetMethodID (class_ref, "close", "(J)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				int __rm = JNIEnv.CallIntMethod (Handle, id_close_J, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='getFirmwareVersion' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String[]']]"
		[Register ("getFirmwareVersion", "(JZ[Ljava/lang/String;)I", "GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler")]
		public override unsafe int GetFirmwareVersion (long p0, bool p1, string[] p2)
		{
			if (id_getFirmwareVersion_JZarrayLjava_lang_String_ == IntPtr.Zero)
				id_getFirmwareVersion_JZarrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFirmwareVersion", "(JZ[Ljava/lang/String;)I");
			// NewArray makes a Java String[] holding a copy of p2's strings. Java works on that
			// copy, not on the managed array.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				int __rm = JNIEnv.CallIntMethod (Handle, id_getFirmwareVersion_JZarrayLjava_lang_String_, __args);
				return __rm;
			} finally {
				// The copy and the delete run only when p2 is non-null. CopyArray moves any
				// strings Java stored in its array back into p2, so an element Java sets in slot 0
				// shows up as p2[0] after the call.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				// Keeps p2 reachable until the array has been copied back.
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='getGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("getGlobalSettings", "(Ljava/util/Map;)I", "GetGetGlobalSettings_Ljava_util_Map_Handler")]
		public override unsafe int GetGlobalSettings (global::System.Collections.IDictionary p0)
		{
			// The ID is looked up with the signature (Ljava/util/Map;)I, so the Map is the only
			// argument.
			if (id_getGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
				id_getGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "getGlobalSettings", "(Ljava/util/Map;)I");
			// Converts p0 into a temporary Java Map local reference for the duration of the call.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				int __rm = JNIEnv.CallIntMethod (Handle, id_getGlobalSettings_Ljava_util_Map_, __args);
				return __rm;
			} finally {
				// The temporary Map reference is freed whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='pressSoftwareTrigger' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[Register ("pressSoftwareTrigger", "(JZ)I", "GetPressSoftwareTrigger_JZHandler")]
		public override unsafe int PressSoftwareTrigger (long p0, bool p1)
		{
			// The bool p1 is marshalled as a Java boolean, matching the Z in the signature (JZ)I.
			if (id_pressSoftwareTrigger_JZ == IntPtr.Zero)
				id_pressSoftwareTrigger_JZ = JNIEnv.GetMethodID (class_ref, "pressSoftwareTrigger", "(JZ)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_pressSoftwareTrigger_JZ, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='removeDataListener' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.ralraria.barcodemanagerservice.IBarcodeDataListener']]"
		[Register ("removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
		public override unsafe int RemoveDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1)
		{
			// Mirrors AddDataListener: it takes the same long and listener arguments and has the
			// same signature shape.
			if (id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
				id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='removeStatusListener' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.ralraria.barcodemanagerservice.IScannerStatusListener']]"
		[Register ("removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
		public override unsafe int RemoveStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1)
		{
			// Mirrors AddStatusListener, passing the listener as its Java peer reference.
			if (id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
				id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __rm = JNIEnv.CallIntMethod (Handle, id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner$Stub']/method[@name='setGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("setGlobalSettings", "(Ljava/util/Map;)I", "GetSetGlobalSettings_Ljava_util_Map_Handler")]
		public override unsafe int SetGlobalSettings (global::System.Collections.IDictionary p0)
		{
			// The ID is looked up with the signature (Ljava/util/Map;)I, so the Map is the only
			// argument.
			if (id_setGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
				id_setGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setGlobalSettings", "(Ljava/util/Map;)I");
			// The settings dictionary is turned into a fresh Java Map each call. Its keys and
			// values become Java objects through the dictionary conversion.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				int __rm = JNIEnv.CallIntMethod (Handle, id_setGlobalSettings_Ljava_util_Map_, __args);
				return __rm;
			} finally {
				// Releases the temporary Map before returning, then keeps p0 alive until the call
				// has finished.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}
	}

}
