using System;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Declared internal and outside any namespace, so every delegate below is visible only within this
/// assembly and is referred to by its bare name. Each delegate takes the JNI environment pointer
/// and the receiving object or class handle first. This one adds nothing else and returns a 64-bit
/// double, reading as the descriptor ()D.
/// </summary>
internal delegate double _JniMarshal_PP_D (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()F: no Java arguments and a 32-bit float result, the descriptor registered for
/// getScaleValue on IPrintImageSettings.
/// </summary>
internal delegate float _JniMarshal_PP_F (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()I: no Java arguments and a 32-bit signed int result, the shape registered for
/// getHalftoneThreshold, both getNumCopies getters and getVersion. Java has no unsigned int, so a
/// Java -1 arrives as C# -1.
/// </summary>
internal delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()J: no Java arguments and a Java long result, which is 64-bit signed in both
/// languages, so a value up to 9223372036854775807 passes without narrowing.
/// </summary>
internal delegate long _JniMarshal_PP_J (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()L: the result is a pointer-sized JNI reference handle rather than a managed object,
/// so one nint stands for any Java object, string or array. Getters such as getCompress,
/// getPrinterModel and getCommunity have this return shape.
/// </summary>
internal delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()V: no Java arguments and no result; clear on IFindPrinterList has this shape.
/// </summary>
internal delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
/// <summary>
/// Descriptor ()Z: no Java arguments and a boolean result carried as C# bool, the shape registered
/// for isSkipStatusCheck.
/// </summary>
internal delegate bool _JniMarshal_PP_Z (nint jnienv, nint klass);
/// <summary>
/// Descriptor (BIIIL)L: a signed byte, three ints and a reference, returning a reference. This
/// matches encodePacket's registered descriptor (BIIILjava/util/Enumeration;)[B. The Enumeration
/// arrives as the handle p4, and the byte array comes back as a reference handle, not a C# byte[].
/// Java bytes are signed, so sbyte keeps their range: a Java byte with bits 0xFF reaches p0 as -1.
/// </summary>
internal delegate nint _JniMarshal_PPBIIIL_L (nint jnienv, nint klass, sbyte p0, int p1, int p2, int p3, nint p4);
/// <summary>
/// Descriptor (F)V: one 32-bit float and no result, the shape of setScaleValue. The float is passed
/// by value, so no reference handle is involved.
/// </summary>
internal delegate void _JniMarshal_PPF_V (nint jnienv, nint klass, float p0);
/// <summary>
/// Descriptor (ILI)Z: an int, a reference, then another int, returning bool. The parameter order
/// follows the letters. Because p0 and p2 share the type int, the delegate type cannot catch a
/// mix-up between them.
/// </summary>
internal delegate bool _JniMarshal_PPILI_Z (nint jnienv, nint klass, int p0, nint p1, int p2);
/// <summary>
/// Descriptor (IL)Z: an int followed by a reference, returning bool. It differs from
/// _JniMarshal_PPLI_Z only in argument order, and the two are not interchangeable because the int
/// and the nint sit in different positions.
/// </summary>
internal delegate bool _JniMarshal_PPIL_Z (nint jnienv, nint klass, int p0, nint p1);
/// <summary>
/// Descriptor (IZ)I: an int and a boolean in, an int out.
/// </summary>
internal delegate int _JniMarshal_PPIZ_I (nint jnienv, nint klass, int p0, bool p1);
/// <summary>
/// Descriptor (I)V: one int and no result, the shape registered for setNumCopies on both settings
/// interfaces and for setHalftoneThreshold.
/// </summary>
internal delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
/// <summary>
/// Descriptor (I)Z: one int in and a bool out, matching removePdu, whose single int argument
/// arrives as p0.
/// </summary>
internal delegate bool _JniMarshal_PPI_Z (nint jnienv, nint klass, int p0);
/// <summary>
/// Descriptor (LF)L: a reference and a float in, a reference out.
/// </summary>
internal delegate nint _JniMarshal_PPLF_L (nint jnienv, nint klass, nint p0, float p1);
/// <summary>
/// Descriptor (LIII)L: a reference followed by three ints, returning a reference. Only position
/// distinguishes p1, p2 and p3.
/// </summary>
internal delegate nint _JniMarshal_PPLIII_L (nint jnienv, nint klass, nint p0, int p1, int p2, int p3);
/// <summary>
/// Descriptor (LIL)Z: a reference, an int and a reference in, a bool out. Both references arrive as
/// nint handles, so p0 and p2 share a C# type and only position tells them apart.
/// </summary>
internal delegate bool _JniMarshal_PPLIL_Z (nint jnienv, nint klass, nint p0, int p1, nint p2);
/// <summary>
/// Descriptor (LI)L: a reference and an int in, a reference out.
/// </summary>
internal delegate nint _JniMarshal_PPLI_L (nint jnienv, nint klass, nint p0, int p1);
/// <summary>
/// Descriptor (LI)V: the same arguments as the neighbouring (LI) delegates, but with no result.
/// </summary>
internal delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
/// <summary>
/// Descriptor (LI)Z: a reference and an int in, a bool out. The three (LI) shapes differ only in
/// their return letter. Each needs its own delegate type because a delegate's return type is part
/// of its signature.
/// </summary>
internal delegate bool _JniMarshal_PPLI_Z (nint jnienv, nint klass, nint p0, int p1);
/// <summary>
/// Descriptor (LJ)L: a reference and a 64-bit long in, a reference out.
/// </summary>
internal delegate nint _JniMarshal_PPLJ_L (nint jnienv, nint klass, nint p0, long p1);
/// <summary>
/// Descriptor (LLJ)V: two references and a long in, with no result.
/// </summary>
internal delegate void _JniMarshal_PPLLJ_V (nint jnienv, nint klass, nint p0, nint p1, long p2);
/// <summary>
/// Descriptor (LLL)L: three references in and one out, all carried as pointer-sized nint values.
/// </summary>
internal delegate nint _JniMarshal_PPLLL_L (nint jnienv, nint klass, nint p0, nint p1, nint p2);
/// <summary>
/// Descriptor (LLL)Z: three references in and a bool out.
/// </summary>
internal delegate bool _JniMarshal_PPLLL_Z (nint jnienv, nint klass, nint p0, nint p1, nint p2);
/// <summary>
/// Descriptor (LL)L: two references in and one reference out.
/// </summary>
internal delegate nint _JniMarshal_PPLL_L (nint jnienv, nint klass, nint p0, nint p1);
/// <summary>
/// Descriptor (LL)Z: two references in and a bool out.
/// </summary>
internal delegate bool _JniMarshal_PPLL_Z (nint jnienv, nint klass, nint p0, nint p1);
/// <summary>
/// Descriptor (LZ)L: a reference and a boolean in, a reference out.
/// </summary>
internal delegate nint _JniMarshal_PPLZ_L (nint jnienv, nint klass, nint p0, bool p1);
/// <summary>
/// Descriptor (L)I: one reference in and an int out.
/// </summary>
internal delegate int _JniMarshal_PPL_I (nint jnienv, nint klass, nint p0);
/// <summary>
/// Descriptor (L)L: one reference in and one out. A Java null crosses as a zero handle in either
/// direction, since JNI represents null references as null pointers.
/// </summary>
internal delegate nint _JniMarshal_PPL_L (nint jnienv, nint klass, nint p0);
/// <summary>
/// Descriptor (L)V: one reference and no result. This is the shape of reference-taking setters such
/// as setCompress, setHAlignment and setCommunity, and of add on IFindPrinterList. A Java String
/// argument also arrives here as an nint handle, not as a C# string.
/// </summary>
internal delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
/// <summary>
/// Descriptor (L)Z: one reference in and a bool out, matching addPdu, whose Pdu argument arrives as
/// the handle p0.
/// </summary>
internal delegate bool _JniMarshal_PPL_Z (nint jnienv, nint klass, nint p0);
/// <summary>
/// Descriptor (Z)L: a boolean in and a reference out.
/// </summary>
internal delegate nint _JniMarshal_PPZ_L (nint jnienv, nint klass, bool p0);
/// <summary>
/// Descriptor (Z)V: one boolean and no result, the shape registered for setSkipStatusCheck.
/// </summary>
internal delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']"
	[Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings", "", "Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker")]
	public interface IPrintImageSettings : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getCompress' and count(parameter)=0]"
		[Register ("getCompress", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "GetGetCompressHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode? Compress { [Register ("getCompress", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "GetGetCompressHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setCompress", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;)V", "GetSetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getHAlignment' and count(parameter)=0]"
		[Register ("getHAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "GetGetHAlignmentHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment? HAlignment { [Register ("getHAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "GetGetHAlignmentHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setHAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;)V", "GetSetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getHalftone' and count(parameter)=0]"
		[Register ("getHalftone", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "GetGetHalftoneHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone? Halftone { [Register ("getHalftone", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "GetGetHalftoneHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setHalftone", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;)V", "GetSetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getHalftoneThreshold' and count(parameter)=0]"
		[Register ("getHalftoneThreshold", "()I", "GetGetHalftoneThresholdHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		int HalftoneThreshold { [Register ("getHalftoneThreshold", "()I", "GetGetHalftoneThresholdHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setHalftoneThreshold", "(I)V", "GetSetHalftoneThreshold_IHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getImageRotation' and count(parameter)=0]"
		[Register ("getImageRotation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "GetGetImageRotationHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation? ImageRotation { [Register ("getImageRotation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "GetGetImageRotationHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setImageRotation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;)V", "GetSetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		[Register ("getNumCopies", "()I", "GetGetNumCopiesHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		int NumCopies { [Register ("getNumCopies", "()I", "GetGetNumCopiesHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setNumCopies", "(I)V", "GetSetNumCopies_IHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getPrintOrientation' and count(parameter)=0]"
		[Register ("getPrintOrientation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "GetGetPrintOrientationHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation? PrintOrientation { [Register ("getPrintOrientation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "GetGetPrintOrientationHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setPrintOrientation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;)V", "GetSetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getPrintQuality' and count(parameter)=0]"
		[Register ("getPrintQuality", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "GetGetPrintQualityHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality? PrintQuality { [Register ("getPrintQuality", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "GetGetPrintQualityHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setPrintQuality", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;)V", "GetSetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.PrinterModel? PrinterModel { [Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getScaleMode' and count(parameter)=0]"
		[Register ("getScaleMode", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;", "GetGetScaleModeHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode? ScaleMode { [Register ("getScaleMode", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;", "GetGetScaleModeHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setScaleMode", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;)V", "GetSetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getScaleValue' and count(parameter)=0]"
		[Register ("getScaleValue", "()F", "GetGetScaleValueHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		float ScaleValue { [Register ("getScaleValue", "()F", "GetGetScaleValueHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setScaleValue", "(F)V", "GetSetScaleValue_FHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='isSkipStatusCheck' and count(parameter)=0]"
		[Register ("isSkipStatusCheck", "()Z", "GetIsSkipStatusCheckHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		bool SkipStatusCheck { [Register ("isSkipStatusCheck", "()Z", "GetIsSkipStatusCheckHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setSkipStatusCheck", "(Z)V", "GetSetSkipStatusCheck_ZHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintImageSettings']/method[@name='getVAlignment' and count(parameter)=0]"
		[Register ("getVAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;", "GetGetVAlignmentHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment? VAlignment { [Register ("getVAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;", "GetGetVAlignmentHandler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] get; [Register ("setVAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;)V", "GetSetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_Handler:Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettingsInvoker, FenriLix.Android")] set; }
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='TemplatePrintSettings']"
	[Register ("com/rendatix/sdk/lmprinter/setting/TemplatePrintSettings", "", "Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker")]
	public interface ITemplatePrintSettings : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='TemplatePrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		[Register ("getNumCopies", "()I", "GetGetNumCopiesHandler:Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker, FenriLix.Android")]
		int NumCopies { [Register ("getNumCopies", "()I", "GetGetNumCopiesHandler:Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker, FenriLix.Android")] get; [Register ("setNumCopies", "(I)V", "GetSetNumCopies_IHandler:Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker, FenriLix.Android")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='TemplatePrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler:Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker, FenriLix.Android")]
		Com.Rendatix.Sdk.Lmprinter.PrinterModel? PrinterModel { [Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler:Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettingsInvoker, FenriLix.Android")] get; }
	}

}
namespace JP.CO.Rendatix.Adev.Devicefinder.Lib
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='FindPrinterList']"
	[Register ("jp/co/rendatix/adev/devicefinder/lib/FindPrinterList", "", "JP.CO.Rendatix.Adev.Devicefinder.Lib.IFindPrinterListInvoker")]
	public interface IFindPrinterList : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='FindPrinterList']/method[@name='add' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.DevSet']]"
		[Register ("add", "(Ljp/co/rendatix/adev/devicefinder/lib/DevSet;)V", "GetAdd_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_Handler:JP.CO.Rendatix.Adev.Devicefinder.Lib.IFindPrinterListInvoker, FenriLix.Android")]
		void Add (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.DevSet? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='FindPrinterList']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.IFindPrinterListInvoker, FenriLix.Android")]
		void Clear ();
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextBasisFace']"
	[Register ("jp/co/rendatix/adev/devicefinder/lib/SnmpContextBasisFace", "", "JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker")]
	public interface ISnmpContextBasisFace : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextBasisFace']/method[@name='addPdu' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.Pdu']]"
		[Register ("addPdu", "(Ljp/co/rendatix/adev/devicefinder/lib/Pdu;)Z", "GetAddPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_Handler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker, FenriLix.Android")]
		bool AddPdu (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Pdu? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextBasisFace']/method[@name='encodePacket' and count(parameter)=5 and parameter[1][@type='byte'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.util.Enumeration']]"
		[Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker, FenriLix.Android")]
		byte[]? EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration? p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextBasisFace']/method[@name='removePdu' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("removePdu", "(I)Z", "GetRemovePdu_IHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker, FenriLix.Android")]
		bool RemovePdu (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextBasisFace']/method[@name='getVersion' and count(parameter)=0]"
		[Register ("getVersion", "()I", "GetGetVersionHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker, FenriLix.Android")]
		int Version {
			// The getter repeats the property's own registration, with descriptor ()I: no
			// arguments and an int result. No setVersion is registered and there is no set
			// accessor, so Version can only be read through this interface. By contrast, Community
			// on the derived ISnmpContextFace registers both a getter and a setter.
			[Register ("getVersion", "()I", "GetGetVersionHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFaceInvoker, FenriLix.Android")] get;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextFace']"
	[Register ("jp/co/rendatix/adev/devicefinder/lib/SnmpContextFace", "", "JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextFaceInvoker")]
	public interface ISnmpContextFace : global::JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFace
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='SnmpContextFace']/method[@name='getCommunity' and count(parameter)=0]"
		[Register ("getCommunity", "()Ljava/lang/String;", "GetGetCommunityHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextFaceInvoker, FenriLix.Android")]
		string? Community { [Register ("getCommunity", "()Ljava/lang/String;", "GetGetCommunityHandler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextFaceInvoker, FenriLix.Android")] get; [Register ("setCommunity", "(Ljava/lang/String;)V", "GetSetCommunity_Ljava_lang_String_Handler:JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextFaceInvoker, FenriLix.Android")] set; }
	}

}
