/*
 * Holds the status codes of the SNTP settings interface as integer constants. Each constant's
 * Register attribute binds it to the Java field of the same name. Neither class can be created
 * from outside: SntpSettingsAPI has an internal constructor. The obsolete SntpSettingsAPIConsts
 * inherits the same constants and has a private constructor.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Ralraria.Sntpsettingsservice {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']"
	[Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI", DoNotGenerateAcw=true)]
	public abstract class SntpSettingsAPI : global::Java.Lang.Object {

		[Register ("ERROR_SERVICE_DISABLE")]
		public const int ErrorServiceDisable = (int) 4;

		[Register ("ERROR_SERVICE_HAS_STOPPED")]
		public const int ErrorServiceHasStopped = (int) 2;

		[Register ("ERROR_SERVICE_NOT_INSTALLED")]
		public const int ErrorServiceNotInstalled = (int) 1;

		[Register ("ERROR_SERVICE_NO_SUCCESS_TIME")]
		public const int ErrorServiceNoSuccessTime = (int) 5;

		[Register ("ERROR_SNTPSERVICE_STARTED")]
		public const int ErrorSntpserviceStarted = (int) 3;

		/// <summary>
		/// The success variants are the negative codes -1 to -3, and the other codes run 0 to 5. A
		/// zero result is therefore ErrorUnknown, not success.
		/// </summary>
		[Register ("ERROR_SUCCESS")]
		public const int ErrorSuccess = (int) -1;

		[Register ("ERROR_SUCCESS_FALSE")]
		public const int ErrorSuccessFalse = (int) -3;

		[Register ("ERROR_SUCCESS_TRUE")]
		public const int ErrorSuccessTrue = (int) -2;

		[Register ("ERROR_UNKNOWN")]
		public const int ErrorUnknown = (int) 0;

		/// <summary>
		/// The constructor is internal, so only this assembly can derive from the class.
		/// </summary>
		internal SntpSettingsAPI ()
		{
		}
	}

	[global::System.Obsolete ("Use the 'SntpSettingsAPI' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI", DoNotGenerateAcw=true)]
	public abstract class SntpSettingsAPIConsts : global::Com.Ralraria.Sntpsettingsservice.SntpSettingsAPI {

		private SntpSettingsAPIConsts ()
		{
		}
	}
}
