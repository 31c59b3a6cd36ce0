using System;
using System.Collections;
using Android.Runtime;

namespace Com.Ralraria.Sntpsettingsservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']"
	[Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI", "", "Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker")]
	public partial interface ISntpSettingsAPI : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='getErrorMsg']"
		[Register ("getErrorMsg", "()Ljava/lang/String;", "GetGetErrorMsgHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		string ErrorMsg { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='getIntervalTime']"
		[Register ("getIntervalTime", "()I", "GetGetIntervalTimeHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int IntervalTime { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='getServerNm']"
		[Register ("getServerNm", "()Ljava/lang/String;", "GetGetServerNmHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		string ServerNm { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='getSntpState']"
		[Register ("getSntpState", "()Z", "GetGetSntpStateHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		bool SntpState { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='getSntpSuccessTime']"
		[Register ("getSntpSuccessTime", "()J", "GetGetSntpSuccessTimeHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		long SntpSuccessTime { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='setAutoTime']"
		[Register ("setAutoTime", "(I)I", "GetSetAutoTime_IHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetAutoTime (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='setAutoTimeOnOff']"
		[Register ("setAutoTimeOnOff", "(Z)I", "GetSetAutoTimeOnOff_ZHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetAutoTimeOnOff (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='setAutoTimeZone']"
		[Register ("setAutoTimeZone", "(I)I", "GetSetAutoTimeZone_IHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetAutoTimeZone (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='setCurrentTimeMillis']"
		[Register ("setCurrentTimeMillis", "(J)I", "GetSetCurrentTimeMillis_JHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetCurrentTimeMillis (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='setSntpClear']"
		[Register ("setSntpClear", "()I", "GetSetSntpClearHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int SetSntpClear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='startSntpSync']"
		[Register ("startSntpSync", "(Ljava/lang/String;I)I", "GetStartSntpSync_Ljava_lang_String_IHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int StartSntpSync (string p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='SntpSettingsAPI']/method[@name='stopSntpSync']"
		[Register ("stopSntpSync", "()I", "GetStopSntpSyncHandler:Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPIInvoker, bhtsdk_r1000600_v1.00.06")]
		int StopSntpSync ();
	}
}
