using System;
using Android.Runtime;

namespace Com.Rendatix.Ptouch.Sdk {

	/// <summary>
	/// <para>The "Information related to the printer" class.</para>
	/// <para>Java class “Information related to the printer”.This class is used to establish Breaker For information on the internal settings to be used, including the printer's printer information and a reference of "margins" (printing margin).</para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/ptouch/sdk/PrinterInfo
	/// </java-name>
	public partial class PrinterInfo : global::Java.Lang.Object {


		/// <summary>
		/// <para>Error code.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/ptouch/sdk/PrinterInfo$ErrorCode
		/// </java-name>
		public sealed partial class ErrorCode : global::Java.Lang.Enum {

			/// <summary>
			/// _members ties this managed type to the Java class by its JNI name, where '$' marks a
			/// nested class. The name must match the Java binary name exactly. Every field and
			/// method lookup in this class goes through this one cache.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$ErrorCode", typeof (ErrorCode));

			/// <summary>
			/// This is the JNI handle of the Java class that _members resolved. Other binding code
			/// can use it without looking the class up again.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// <para>No more paper is in the cassette or the paper tray.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_FEED_OR_CASSETTE_EMPTY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_FEED_OR_CASSETTE_EMPTY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorFeedOrCassetteEmpty {
				get {
					// The field id is the Java field name, a dot, then its JNI type signature. It
					// is resolved only at run time, so a typo compiles but fails on first access.
					// Each call reads the static field through JNI again, and TransferLocalRef
					// gives the new local reference to GetObject. Every constant getter in these
					// enums follows this pattern, so cache the result when it is read in a loop.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_FEED_OR_CASSETTE_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The specified file was not found when the specified file does not exist is specified as the print file.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_FILE_NOT_FOUND
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_FILE_NOT_FOUND")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorFileNotFound {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_FILE_NOT_FOUND.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>An unsupported file is specified as the print file.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_FILE_NOT_SUPPORTED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_FILE_NOT_SUPPORTED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorFileNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_FILE_NOT_SUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Failed to obtain the input stream.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_GET_INPUT_STREAM_FAILED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_GET_INPUT_STREAM_FAILED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorGetInputStreamFailed {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_GET_INPUT_STREAM_FAILED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Failed to obtain the output stream.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_GET_OUTPUT_STREAM_FAILED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_GET_OUTPUT_STREAM_FAILED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorGetOutputStreamFailed {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_GET_OUTPUT_STREAM_FAILED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Printing was stopped because no high-voltage adapter was specified.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_HIGH_VOLTAGE_ADAPTER
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_HIGH_VOLTAGE_ADAPTER")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorHighVoltageAdapter {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_HIGH_VOLTAGE_ADAPTER.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>A system error occurred.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_INTERNAL_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_INTERNAL_ERROR")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorInternalError {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_INTERNAL_ERROR.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>An invalid parameter is specified.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_INVALID_PARAMETER
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_INVALID_PARAMETER")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorInvalidParameter {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_INVALID_PARAMETER.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Is less than the minimum value cut length is specified cutting length.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_MINIMUM_LENGTH_LIMIT
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_MINIMUM_LENGTH_LIMIT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorMinimumLengthLimit {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_MINIMUM_LENGTH_LIMIT.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>No error.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NONE
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NONE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNone {
				// ErrorNone means no error. Compare results against it rather than against null,
				// because null is what the lookups above return for unknown values.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NONE.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The address does not match when checking address</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NOT_MATCH_ADDRESS
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NOT_MATCH_ADDRESS")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNotMatchAddress {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NOT_MATCH_ADDRESS.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because it is not same the connected printer, send cannot be made when checking model</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NOT_SAME_MODEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NOT_SAME_MODEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNotSameModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NOT_SAME_MODEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>When WLAN or Bluetooth is specified and there is no connection available printer</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NO_ADDRESS
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NO_ADDRESS")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNoAddress {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NO_ADDRESS.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The tube is not found.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NO_CASSETTE
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NO_CASSETTE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNoCassette {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NO_CASSETTE.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>There is no SD card when accessing the SD card.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_NO_SD_CARD
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_NO_SD_CARD")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorNoSdCard {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_NO_SD_CARD.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Printing was stopped because the specified file format is not supported by the OS version of the Android device.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_OS_VERSION_NOT_SUPPORTED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_OS_VERSION_NOT_SUPPORTED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorOsVersionNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_OS_VERSION_NOT_SUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Out of memory.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_OUT_OF_MEMORY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_OUT_OF_MEMORY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorOutOfMemory {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_OUT_OF_MEMORY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The temperature of printer is too high.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_OVERHEAT
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_OVERHEAT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorOverheat {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_OVERHEAT.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Paper is not set or running out of paper.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_PAPER_EMPTY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_PAPER_EMPTY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorPaperEmpty {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_PAPER_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The paper has run out or jammed.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_PAPER_JAM
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_PAPER_JAM")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorPaperJam {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_PAPER_JAM.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>An unsupported port is specified.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_PORT_NOT_SUPPORTED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_PORT_NOT_SUPPORTED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorPortNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_PORT_NOT_SUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Printing was stopped because the power cable for the AC adapter power terminals has been unplugged.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_POWER_CABLE_UNPLUGGING
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_POWER_CABLE_UNPLUGGING")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorPowerCableUnplugging {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_POWER_CABLE_UNPLUGGING.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The printer connected is not supported setting is designated.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_PRINTER_SETTING_NOT_SUPPORTED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_PRINTER_SETTING_NOT_SUPPORTED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorPrinterSettingNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_PRINTER_SETTING_NOT_SUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Since there is not resolution you specified the printer was connected, to print with the set resolution I could not.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_RESOLUTION_MODE
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_RESOLUTION_MODE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorResolutionMode {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_RESOLUTION_MODE.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Is greater than the maximum value cut length is set the cutting length.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_SET_OVER_MARGIN
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_SET_OVER_MARGIN")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorSetOverMargin {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_SET_OVER_MARGIN.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>System error.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_SYSTEM_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_SYSTEM_ERROR")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorSystemError {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_SYSTEM_ERROR.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because it has a structure other than represented by the text part and printing using a template model of this product can not be, to stop printing.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TEMPLATE_FILE_NOT_MATCH_MODEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TEMPLATE_FILE_NOT_MATCH_MODEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTemplateFileNotMatchModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TEMPLATE_FILE_NOT_MATCH_MODEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because a model does not support use of the template described in the template key, send order has been stopped.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TEMPLATE_NOT_CONTROL_MODEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TEMPLATE_NOT_CONTROL_MODEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTemplateNotControlModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TEMPLATE_NOT_CONTROL_MODEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The template that you have registered has not been registered in this product</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TEMPLATE_NOT_EXIST
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TEMPLATE_NOT_EXIST")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTemplateNotExist {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TEMPLATE_NOT_EXIST.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because a model does not support the template functions, send order has been stopped</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TEMPLATE_NOT_PRINT_MODEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TEMPLATE_NOT_PRINT_MODEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTemplateNotPrintModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TEMPLATE_NOT_PRINT_MODEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because a model does not support use of the template to described, to stop sending of the template.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TEMPLATE_NOT_TRANS_MODEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TEMPLATE_NOT_TRANS_MODEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTemplateNotTransModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TEMPLATE_NOT_TRANS_MODEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>An error occurred with the tube cutter.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TUBE_CUTTER
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TUBE_CUTTER")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTubeCutter {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TUBE_CUTTER.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>No tube is in the cassette.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TUBE_EMPTY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TUBE_EMPTY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTubeEmpty {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TUBE_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The ribbon has run out.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_TUBE_RIBBON_EMPTY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_TUBE_RIBBON_EMPTY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorTubeRibbonEmpty {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_TUBE_RIBBON_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>An unsupported type of media is inserted.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_UNSUPPORTED_MEDIA
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_UNSUPPORTED_MEDIA")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorUnsupportedMedia {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_UNSUPPORTED_MEDIA.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>A color tube is inserted instead of a monochrome tube.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_UNSUPPORTED_MONO_COLOR
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_UNSUPPORTED_MONO_COLOR")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorUnsupportedMonoColor {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_UNSUPPORTED_MONO_COLOR.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>A two-color tube is inserted instead of a single-color tube.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_UNSUPPORTED_TWO_COLOR
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_UNSUPPORTED_TWO_COLOR")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorUnsupportedTwoColor {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_UNSUPPORTED_TWO_COLOR.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Firmware update is not supported.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_UPDATE_FRIM_NOT_SUPPORTED
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_UPDATE_FRIM_NOT_SUPPORTED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorUpdateFrimNotSupported {
				get {
					// The field name in this string must match the Java field, as named in the
					// Register attribute above, letter for letter. Changing its spelling here
					// alone makes the lookup fail at run time.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_UPDATE_FRIM_NOT_SUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Path for custom info file settings are not.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_WORKPATH_NOT_SET
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_WORKPATH_NOT_SET")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorWorkpathNotSet {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_WORKPATH_NOT_SET.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>The wrong size/type/face of tube was loaded when using the PJ-C3 Mobile Photo Print Kit with opti on setting of Direct.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_WRONG_CASSETTE_DIRECT
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_WRONG_CASSETTE_DIRECT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorWrongCassetteDirect {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_WRONG_CASSETTE_DIRECT.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>File operation failed due to invalid index file or custom file path, the file required for operation does not exist, or another reason.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_WRONG_CUSTOM_INFO
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_WRONG_CUSTOM_INFO")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorWrongCustomInfo {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_WRONG_CUSTOM_INFO.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Printing was cancelled because the label is prohibited or the wrang length of the tape were loaded.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_WRONG_LABEL
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_WRONG_LABEL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorWrongLabel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_WRONG_LABEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Because the template key which has description is set to unregistered, to send has been stopped.</para>
			/// </summary>
			/// <java-name>
			/// ERROR_WRONG_TEMPLATE_KEY
			/// </java-name>
			[global::Android.Runtime.Register ("ERROR_WRONG_TEMPLATE_KEY")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ErrorWrongTemplateKey {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_WRONG_TEMPLATE_KEY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returning this type's own _members makes field and method ids resolve against
			/// PrinterInfo$ErrorCode rather than the base Java.Lang.Enum. The attributes hide it
			/// from the debugger and from IntelliSense because callers are not meant to use it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType must describe the same Java class and managed type
			/// as _members. The binding runtime compares against them when it dispatches calls on
			/// instances, so they must change together.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// This is the class handle from _members, the same value class_ref returns.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// This is the managed type registered in _members, which is ErrorCode.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This wraps an existing Java instance. It is internal so that constants come only
			/// from the Java side and are never created with new in C#. The transfer argument says
			/// whether the wrapper takes over the reference it is given.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// <para>Convert ID to an error code. ID: Set the ID with which it compares.</para>
			/// </summary>
			/// <returns>Error code. null when the ID does not exist.</returns>
			/// <java-name>
			/// valueFromID
			/// </java-name>
			[global::Android.Runtime.Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ValueFromID (int id)
			{
				// The method id is the Java name, a dot, then its JNI signature: one int parameter
				// "(I)" and an ErrorCode return. It must match the Java declaration exactly,
				// because a mismatch is reported only when the method is first called.
				const string __id = "valueFromID.(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				try {
					 // Only one argument slot is needed, for the int id. The slot lives on the
					 // stack, so the pointer is valid only until this method returns.
					 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (id);
					// This is a static call on the Java class. The id goes to Java as a plain int
					// without any check, so negative or unknown values reach Java unchanged.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// TransferLocalRef hands the local reference returned by the call to
					// GetObject, which takes ownership of it. Deleting __rm's handle here as well
					// would release the same reference twice.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// <para>Converts the String to the error code. name: Specify an object that was converted to the String object.</para>
			/// </summary>
			/// <returns>Error code. null when the constant does not exist.</returns>
			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode ValueOf (string name)
			{
				// The signature takes a java.lang.String and returns this enum type. It must stay
				// in step with the Java declaration.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				// NewString creates a new Java string from name and returns a local reference. The
				// handle must stay valid until InvokeObjectMethod returns, so it is released only
				// in the finally below and never earlier.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The argument carries the JNI handle of the Java string, not the managed
					// string.
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// GetObject takes over the returned local reference, so this method must not
					// release __rm itself.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
						// The Java string made from name is a JNI local reference that this method
						// owns. Deleting it in finally frees it whether the call returns or
						// throws, so repeated lookups do not fill the thread's local reference
						// table.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// <para>Returns an array of error codes that were set in the constants.</para>
			/// </summary>
			/// <returns>Array of error codes.</returns>
			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode[] Values ()
			{
				// The signature "()[L...;" declares no parameters and an array of ErrorCode as the
				// return type.
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				try {
					// values takes no arguments, so no argument buffer is allocated and null is
					// passed.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// GetArray builds a managed array of ErrorCode wrappers from the Java array
					// and takes over its local reference. The cast is needed because GetArray
					// returns an untyped Array.
					return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode));
				} finally {
				}
			}
		}

		/// <summary>
		/// <para>halftone setting.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/ptouch/sdk/PrinterInfo$Halftone
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$Halftone", DoNotGenerateAcw=true)]
		public sealed class Halftone : global::Java.Lang.Enum {

			/// <summary>
			/// Same role as ErrorCode's _members, for the Halftone class. Because the Register
			/// attribute sets DoNotGenerateAcw, no Java wrapper is generated for this type, so the
			/// Java class must already exist in the bound library.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$Halftone", typeof (Halftone));

			/// <summary>
			/// This is the Halftone class handle, taken from _members in the same way as for
			/// ErrorCode.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// <para>Error Diffusion method.</para>
			/// </summary>
			/// <java-name>
			/// ERRORDIFFUSION
			/// </java-name>
			[global::Android.Runtime.Register ("ERRORDIFFUSION")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone Errordiffusion {
				// This is the error diffusion constant. It is read from the Java static field on
				// every access, like all constants here.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone> (_members.StaticFields.GetObjectValue ("ERRORDIFFUSION.Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Dither matrix method.</para>
			/// </summary>
			/// <java-name>
			/// PATTERNDITHER
			/// </java-name>
			[global::Android.Runtime.Register ("PATTERNDITHER")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone Patterndither {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone> (_members.StaticFields.GetObjectValue ("PATTERNDITHER.Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>threshold method.</para>
			/// </summary>
			/// <java-name>
			/// THRESHOLD
			/// </java-name>
			[global::Android.Runtime.Register ("THRESHOLD")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone Threshold {
				// The constant is named Threshold. The ThresholdClass and ThresholdType overrides
				// below are unrelated binding members that only share the word.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone> (_members.StaticFields.GetObjectValue ("THRESHOLD.Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Halftone's own member cache, returned so that lookups resolve against
			/// PrinterInfo$Halftone and not Java.Lang.Enum.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// As in ErrorCode, these two must name the same class as _members.
			/// </summary>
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
			/// This wraps an existing Java Halftone constant. It is internal, so C# code cannot
			/// create constants of its own.
			/// </summary>
			internal Halftone (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// <para>Converts the String to the halftone name. name: Specify an object that was converted to the String object.</para>
			/// </summary>
			/// <returns>Halftones name. null when the constant does not exist.</returns>
			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;";
				// The Java string made here must outlive the call below and is freed in the
				// finally block, not before.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The result's local reference passes to GetObject through TransferLocalRef
					// and must not be released here.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
						// As in ErrorCode.ValueOf, the local reference to the Java string is
						// released in finally so that a throwing call does not leak it.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// <para>Returns an array of halftones that were set in the constants.</para>
			/// </summary>
			/// <returns>Array of halftones.</returns>
			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Halftone;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// As in ErrorCode.Values, GetArray turns the Java array into a managed
					// Halftone array and takes over the returned local reference.
					return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Halftone));
				} finally {
				}
			}
		}

		/// <summary>
		/// <para>margin information.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/ptouch/sdk/PrinterInfo$Margin
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$Margin", DoNotGenerateAcw=true)]
		public partial class Margin : global::Java.Lang.Object {


			/// <summary>
			/// This is Margin's Java class handle. It is read through the same _members that the
			/// field accessors below use.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// <para>Printing margin. left: Specify the left margin in dots.</para>
			/// </summary>
			/// <java-name>
			/// left
			/// </java-name>
			[global::Android.Runtime.Register ("left")]
			public int Left {
				get {
					// "left.I" names the Java int field left. Every read goes through JNI to the
					// Java object, and nothing is cached on the managed side, so a value written
					// on the Java side is seen at once.
					return _members.InstanceFields.GetInt32Value ("left.I", this);
				}
				set {
					// The value is written straight into the Java object's field, with no range or
					// sign check here. It is in dots, so for example Left = 10 sets a left margin
					// of ten dots.
					_members.InstanceFields.SetValue ("left.I", this, value);
				}
			}

			/// <summary>
			/// <para>Printing margin. top: Specify the top margin in dots.</para>
			/// </summary>
			/// <java-name>
			/// top
			/// </java-name>
			[global::Android.Runtime.Register ("top")]
			public int Top {
				get {
					// Same as Left: "top.I" is the Java int field top, read through JNI on every
					// access.
					return _members.InstanceFields.GetInt32Value ("top.I", this);
				}
				set {
					// Writes the top margin in dots directly into the Java field. A negative value
					// is passed on unchanged.
					_members.InstanceFields.SetValue ("top.I", this, value);
				}
			}

			/// <summary>
			/// Margin returns its own member cache so that the left and top field ids resolve
			/// against PrinterInfo$Margin.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
		}
	}
}
