/*
 * Lets the Android binding runtime find the managed type that binds a JNI class name in any of
 * eight Java packages. RegisterPackages gives TypeManager the package prefixes along with one
 * lookup delegate per package. Each delegate fills its own static table of "java:managed" string
 * pairs on first use and passes it to Lookup. Lookup asks TypeManager for the managed name and
 * then resolves it with Type.GetType. The lookup methods are private and are reached only through
 * the delegates handed over in RegisterPackages, so nothing is looked up until that call has run.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Has no instance state: every member is static, and the only state is the eight mapping
	/// tables below, each filled lazily by its own lookup method.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Table for the barcode manager service package, with 8 entries. Each entry is a Java
		/// binary name, using $ for nested classes, and a managed type name, joined by a colon. It
		/// stays null until its lookup method first runs.
		/// </summary>
		static string[] package_com_ralraria_barcodemanagerservice_mappings;
		/// <summary>
		/// Largest table, with 80 entries, for the SDK barcode package. Deeply nested Java classes
		/// such as Symbologies$QrCode$Model1 map to managed names that use slashes for nesting, as
		/// Symbologies_/QrCode_/Model1_.
		/// </summary>
		static string[] package_com_ralraria_bhtsdk_barcode_mappings;
		/// <summary>
		/// 5 entries for the SDK key-remap package, filled on the first lookup in that package.
		/// </summary>
		static string[] package_com_ralraria_bhtsdk_keyremap_mappings;
		/// <summary>
		/// 5 entries for the SDK time-server settings package.
		/// </summary>
		static string[] package_com_ralraria_bhtsdk_sntpsettings_mappings;
		/// <summary>
		/// 4 entries for the SDK system-settings package.
		/// </summary>
		static string[] package_com_ralraria_bhtsdk_systemsettings_mappings;
		/// <summary>
		/// 4 entries for the SDK system-update package.
		/// </summary>
		static string[] package_com_ralraria_bhtsdk_systemupdate_mappings;
		/// <summary>
		/// 2 entries, a binder stub and its proxy, for the separate key-remap binder package.
		/// </summary>
		static string[] package_com_ralraria_keyremap_mappings;
		/// <summary>
		/// 2 entries, a binder stub and its proxy, for the separate time-server settings service
		/// package.
		/// </summary>
		static string[] package_com_ralraria_sntpsettingsservice_mappings;

		/// <summary>
		/// Builds no mapping table itself. It only passes prefixes and delegates, so the tables are
		/// allocated later, each on the first lookup in its package.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are written in the same order, so the nth package prefix sits beside
			// the nth lookup delegate. A package added to one list must be added to the other at
			// the same position. The prefixes use slashes, like the Java half of each table entry.
			TypeManager.RegisterPackages (new[] {
				"com/ralraria/barcodemanagerservice",
				"com/ralraria/bhtsdk/barcode",
				"com/ralraria/bhtsdk/keyremap",
				"com/ralraria/bhtsdk/sntpsettings",
				"com/ralraria/bhtsdk/systemsettings",
				"com/ralraria/bhtsdk/systemupdate",
				"com/ralraria/keyremap",
				"com/ralraria/sntpsettingsservice",
			}, new Converter<string, Type> [] {
				lookup_com_ralraria_barcodemanagerservice_package,
				lookup_com_ralraria_bhtsdk_barcode_package,
				lookup_com_ralraria_bhtsdk_keyremap_package,
				lookup_com_ralraria_bhtsdk_sntpsettings_package,
				lookup_com_ralraria_bhtsdk_systemsettings_package,
				lookup_com_ralraria_bhtsdk_systemupdate_package,
				lookup_com_ralraria_keyremap_package,
				lookup_com_ralraria_sntpsettingsservice_package,
			});
		}

		/// <summary>
		/// Shared by all eight package lookups. It takes a table of "java:managed" strings and a
		/// JNI class name, and returns the bound managed Type, or null when the name has no usable
		/// entry.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// The string returned here is the managed name that gets passed to Type.GetType, and a
			// null return means the Java name was not found in this table.
			var type = TypeManager.LookupTypeMapping (mappings, javaType);

			// Type.GetType(null) throws ArgumentNullException, so an unknown Java name stops here
			// and the caller gets null instead of an exception.
			if (type == null) {
				return null;
			}
			// The managed name has no assembly qualifier, so Type.GetType searches only the
			// calling assembly and the core library. This overload returns null instead of
			// throwing when nothing matches.
			return Type.GetType (type);
		}
		/// <summary>
		/// Lookup delegate for the barcode manager service package. For example, a name ending in
		/// IBarcodeScanner$Stub$Proxy matches the sixth entry and yields the managed name
		/// BarcodeScannerStub/Proxy, which Lookup then resolves.
		/// </summary>
		static Type lookup_com_ralraria_barcodemanagerservice_package (string klass)
		{
			// The null check makes the table lazy: it is built on the first call and reused
			// afterwards. A package that is never queried never allocates its strings.
			if (package_com_ralraria_barcodemanagerservice_mappings == null) {
				// Each Java interface's Stub and Stub$Proxy classes map to a managed type whose
				// name drops the leading I. For example, IScannerStatusListener$Stub maps to
				// ScannerStatusListenerStub.
				package_com_ralraria_barcodemanagerservice_mappings = new string[] {
					"com/ralraria/barcodemanagerservice/IBarcodeDataListener$Stub:Com.Ralraria.Barcodemanagerservice.BarcodeDataListenerStub",
					"com/ralraria/barcodemanagerservice/IBarcodeDataListener$Stub$Proxy:Com.Ralraria.Barcodemanagerservice.BarcodeDataListenerStub/Proxy",
					"com/ralraria/barcodemanagerservice/IBarcodeManagerService$Stub:Com.Ralraria.Barcodemanagerservice.BarcodeManagerServiceStub",
					"com/ralraria/barcodemanagerservice/IBarcodeManagerService$Stub$Proxy:Com.Ralraria.Barcodemanagerservice.BarcodeManagerServiceStub/Proxy",
					"com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub:Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub",
					"com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub$Proxy:Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub/Proxy",
					"com/ralraria/barcodemanagerservice/IScannerStatusListener$Stub:Com.Ralraria.Barcodemanagerservice.ScannerStatusListenerStub",
					"com/ralraria/barcodemanagerservice/IScannerStatusListener$Stub$Proxy:Com.Ralraria.Barcodemanagerservice.ScannerStatusListenerStub/Proxy",
				};
			}

			// The class name is passed on unchanged and no prefix check is done here. A name with
			// no entry in this table produces null.
			return Lookup (package_com_ralraria_barcodemanagerservice_mappings, klass);
		}

		/// <summary>
		/// Lookup delegate for the SDK barcode package. It follows the same lazy pattern as the
		/// other lookups, but with by far the largest table.
		/// </summary>
		static Type lookup_com_ralraria_bhtsdk_barcode_package (string klass)
		{
			if (package_com_ralraria_bhtsdk_barcode_mappings == null) {
				// Top-level Java classes keep their simple name plus a trailing underscore, and
				// every nested level adds its own underscore after a slash. For example,
				// DataEditingSettings$Ean13 becomes DataEditingSettings_/Ean13_, and
				// Symbologies$DataMatrix$Square becomes Symbologies_/DataMatrix_/Square_.
				package_com_ralraria_bhtsdk_barcode_mappings = new string[] {
					"com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent:Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_",
					"com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent$BarcodeData:Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_/BarcodeData_",
					"com/ralraria/bhtsdk/barcode/BarcodeException:Com.Ralraria.Bhtsdk.Barcode.BarcodeException_",
					"com/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode:Com.Ralraria.Bhtsdk.Barcode.BarcodeException_/ErrorCode_",
					"com/ralraria/bhtsdk/barcode/BarcodeManager:Com.Ralraria.Bhtsdk.Barcode.BarcodeManager_",
					"com/ralraria/bhtsdk/barcode/BarcodeManager$BarcodeManagerServiceConnection:Com.Ralraria.Bhtsdk.Barcode.BarcodeManager_/BarcodeManagerServiceConnection_",
					"com/ralraria/bhtsdk/barcode/BarcodeScanner:Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_",
					"com/ralraria/bhtsdk/barcode/BarcodeScannerInfo:Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_",
					"com/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType:Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_/BarcodeScannerType_",
					"com/ralraria/bhtsdk/barcode/BarcodeScannerSettings:Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Codabar:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Codabar_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Code39:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Code39_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/CorrectKeyDecode_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean13:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Ean13_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean8:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Ean8_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/IncorrectKeyDecode_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Interleaved2of5:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Interleaved2of5_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Sqrc:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Sqrc_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Standard2of5:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Standard2of5_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$Symbology1dBase:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/Symbology1dBase_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcA:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/UpcA_",
					"com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcE:Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings_/UpcE_",
					"com/ralraria/bhtsdk/barcode/DecodeSettings:Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_",
					"com/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode:Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_/InvertMode_",
					"com/ralraria/bhtsdk/barcode/DecodeSettings$MultiLineMode:Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_/MultiLineMode_",
					"com/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode:Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_/PointScanMode_",
					"com/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode:Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_/ReverseMode_",
					"com/ralraria/bhtsdk/barcode/MultiLineSymbology:Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_",
					"com/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType:Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_/MultiLineSymbologyType_",
					"com/ralraria/bhtsdk/barcode/NotificationSettings:Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_",
					"com/ralraria/bhtsdk/barcode/NotificationSettings$NotificationLed:Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_/NotificationLed_",
					"com/ralraria/bhtsdk/barcode/NotificationSettings$NotificationSound:Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_/NotificationSound_",
					"com/ralraria/bhtsdk/barcode/NotificationSettings$NotificationVibrate:Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_/NotificationVibrate_",
					"com/ralraria/bhtsdk/barcode/NotificationSettings$UsageType:Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_/UsageType_",
					"com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent:Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_",
					"com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus:Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_/ScannerStatus_",
					"com/ralraria/bhtsdk/barcode/ScanSettings:Com.Ralraria.Bhtsdk.Barcode.ScanSettings_",
					"com/ralraria/bhtsdk/barcode/ScanSettings$LightMode:Com.Ralraria.Bhtsdk.Barcode.ScanSettings_/LightMode_",
					"com/ralraria/bhtsdk/barcode/ScanSettings$MarkerMode:Com.Ralraria.Bhtsdk.Barcode.ScanSettings_/MarkerMode_",
					"com/ralraria/bhtsdk/barcode/ScanSettings$SideLightMode:Com.Ralraria.Bhtsdk.Barcode.ScanSettings_/SideLightMode_",
					"com/ralraria/bhtsdk/barcode/ScanSettings$TriggerMode:Com.Ralraria.Bhtsdk.Barcode.ScanSettings_/TriggerMode_",
					"com/ralraria/bhtsdk/barcode/Symbologies:Com.Ralraria.Bhtsdk.Barcode.Symbologies_",
					"com/ralraria/bhtsdk/barcode/Symbologies$AddOn:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/AddOn_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Codabar:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Codabar_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Code128:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Code128_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Code39:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Code39_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Code93:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Code93_",
					"com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/DataMatrix_",
					"com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Rectangle:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/DataMatrix_/Rectangle_",
					"com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Square:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/DataMatrix_/Square_",
					"com/ralraria/bhtsdk/barcode/Symbologies$DataMatrixBase:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/DataMatrixBase_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Ean13UpcA:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Ean13UpcA_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Ean8:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Ean8_",
					"com/ralraria/bhtsdk/barcode/Symbologies$EanUpcBase:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/EanUpcBase_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Gs1Composite:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Gs1Composite_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBar:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Gs1DataBar_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarExpanded:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Gs1DataBarExpanded_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarLimited:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Gs1DataBarLimited_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Interleaved2of5:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Interleaved2of5_",
					"com/ralraria/bhtsdk/barcode/Symbologies$IqrCode:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/IqrCode_",
					"com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Rectangle:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/IqrCode_/Rectangle_",
					"com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Square:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/IqrCode_/Square_",
					"com/ralraria/bhtsdk/barcode/Symbologies$MaxiCode:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/MaxiCode_",
					"com/ralraria/bhtsdk/barcode/Symbologies$MicroPdf417:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/MicroPdf417_",
					"com/ralraria/bhtsdk/barcode/Symbologies$MicroQr:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/MicroQr_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Msi:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Msi_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Pdf417:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Pdf417_",
					"com/ralraria/bhtsdk/barcode/Symbologies$QrCode:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/QrCode_",
					"com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model1:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/QrCode_/Model1_",
					"com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model2:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/QrCode_/Model2_",
					"com/ralraria/bhtsdk/barcode/Symbologies$QrCodeBase:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/QrCodeBase_",
					"com/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/SplitModeIqr_",
					"com/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/SplitModeQr_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Sqrc:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Sqrc_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Standard2of5:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Standard2of5_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBase:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Symbology1dBase_",
					"com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBaseWithLength:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/Symbology1dBaseWithLength_",
					"com/ralraria/bhtsdk/barcode/Symbologies$UpcE:Com.Ralraria.Bhtsdk.Barcode.Symbologies_/UpcE_",
				};
			}

			// A Java class in this package that is not one of the 80 entries comes back as null
			// through Lookup, not as a type.
			return Lookup (package_com_ralraria_bhtsdk_barcode_mappings, klass);
		}

		/// <summary>
		/// Lookup delegate for the SDK key-remap package, whose table covers the invoker, its
		/// service connection, the library class and two nested code holders.
		/// </summary>
		static Type lookup_com_ralraria_bhtsdk_keyremap_package (string klass)
		{
			if (package_com_ralraria_bhtsdk_keyremap_mappings == null) {
				// Example trace: a name ending in KeyRemapLibrary$ScanCode matches the fifth entry
				// and resolves to KeyRemapLibrary_/ScanCode_.
				package_com_ralraria_bhtsdk_keyremap_mappings = new string[] {
					"com/ralraria/bhtsdk/keyremap/KeyRemapInvoker:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapInvoker_",
					"com/ralraria/bhtsdk/keyremap/KeyRemapInvoker$RemapServiceConnection:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapInvoker_/RemapServiceConnection_",
					"com/ralraria/bhtsdk/keyremap/KeyRemapLibrary:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_",
					"com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_/KeyCode_",
					"com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_/ScanCode_",
				};
			}

			return Lookup (package_com_ralraria_bhtsdk_keyremap_mappings, klass);
		}

		/// <summary>
		/// Lookup delegate for the SDK time-server settings package.
		/// </summary>
		static Type lookup_com_ralraria_bhtsdk_sntpsettings_package (string klass)
		{
			if (package_com_ralraria_bhtsdk_sntpsettings_mappings == null) {
				// Holds an info class, the library class and its service-connection inner class,
				// and an exception with a nested ErrorCode type.
				package_com_ralraria_bhtsdk_sntpsettings_mappings = new string[] {
					"com/ralraria/bhtsdk/sntpsettings/SntpSettingInfo:Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_",
					"com/ralraria/bhtsdk/sntpsettings/SntpSettingsException:Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_",
					"com/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode:Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_/ErrorCode_",
					"com/ralraria/bhtsdk/sntpsettings/SntpSettingsLibrary:Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsLibrary_",
					"com/ralraria/bhtsdk/sntpsettings/SntpSettingsLibrary$SNTPServiceConnection:Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsLibrary_/SNTPServiceConnection_",
				};
			}

			return Lookup (package_com_ralraria_bhtsdk_sntpsettings_mappings, klass);
		}

		/// <summary>
		/// Lookup delegate for the SDK system-settings package. It is the same shape as the
		/// time-server table but has no info class.
		/// </summary>
		static Type lookup_com_ralraria_bhtsdk_systemsettings_package (string klass)
		{
			if (package_com_ralraria_bhtsdk_systemsettings_mappings == null) {
				// The four entries are the library, its service-connection inner class, the
				// exception, and the exception's nested ErrorCode.
				package_com_ralraria_bhtsdk_systemsettings_mappings = new string[] {
					"com/ralraria/bhtsdk/systemsettings/SystemSettingsException:Com.Ralraria.Bhtsdk.Systemsettings.SystemSettingsException_",
					"com/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode:Com.Ralraria.Bhtsdk.Systemsettings.SystemSettingsException_/ErrorCode_",
					"com/ralraria/bhtsdk/systemsettings/SystemSettingsLibrary:Com.Ralraria.Bhtsdk.Systemsettings.SystemSettingsLibrary_",
					"com/ralraria/bhtsdk/systemsettings/SystemSettingsLibrary$SystemServiceConnection:Com.Ralraria.Bhtsdk.Systemsettings.SystemSettingsLibrary_/SystemServiceConnection_",
				};
			}

			return Lookup (package_com_ralraria_bhtsdk_systemsettings_mappings, klass);
		}

		/// <summary>
		/// Lookup delegate for the SDK system-update package.
		/// </summary>
		static Type lookup_com_ralraria_bhtsdk_systemupdate_package (string klass)
		{
			if (package_com_ralraria_bhtsdk_systemupdate_mappings == null) {
				// The four entries are the update class, its result class, and an exception with
				// its nested ErrorCode.
				package_com_ralraria_bhtsdk_systemupdate_mappings = new string[] {
					"com/ralraria/bhtsdk/systemupdate/SystemUpdate:Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdate_",
					"com/ralraria/bhtsdk/systemupdate/SystemUpdateException:Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdateException_",
					"com/ralraria/bhtsdk/systemupdate/SystemUpdateException$ErrorCode:Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdateException_/ErrorCode_",
					"com/ralraria/bhtsdk/systemupdate/SystemUpdateResult:Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdateResult_",
				};
			}

			return Lookup (package_com_ralraria_bhtsdk_systemupdate_mappings, klass);
		}

		/// <summary>
		/// This package is separate from com/ralraria/bhtsdk/keyremap. It holds only the remap
		/// binder interface, so a class name from the SDK-side package is never looked up here.
		/// </summary>
		static Type lookup_com_ralraria_keyremap_package (string klass)
		{
			// The managed names drop the leading I, as in the barcode service table, so
			// IRemapAPI$Stub resolves to RemapAPIStub and its proxy to RemapAPIStub/Proxy.
			if (package_com_ralraria_keyremap_mappings == null) {
				package_com_ralraria_keyremap_mappings = new string[] {
					"com/ralraria/keyremap/IRemapAPI$Stub:Com.Ralraria.Keyremap.RemapAPIStub",
					"com/ralraria/keyremap/IRemapAPI$Stub$Proxy:Com.Ralraria.Keyremap.RemapAPIStub/Proxy",
				};
			}

			// Uses the same shared Lookup as every other package, so any name other than the two
			// entries yields null.
			return Lookup (package_com_ralraria_keyremap_mappings, klass);
		}

		/// <summary>
		/// This package is separate from com/ralraria/bhtsdk/sntpsettings. It holds only the binder
		/// interface for the time-server settings service.
		/// </summary>
		static Type lookup_com_ralraria_sntpsettingsservice_package (string klass)
		{
			// Built lazily like every other table. Its two entries map ISntpSettingsAPI$Stub to
			// SntpSettingsAPIStub and the proxy to SntpSettingsAPIStub/Proxy.
			if (package_com_ralraria_sntpsettingsservice_mappings == null) {
				package_com_ralraria_sntpsettingsservice_mappings = new string[] {
					"com/ralraria/sntpsettingsservice/ISntpSettingsAPI$Stub:Com.Ralraria.Sntpsettingsservice.SntpSettingsAPIStub",
					"com/ralraria/sntpsettingsservice/ISntpSettingsAPI$Stub$Proxy:Com.Ralraria.Sntpsettingsservice.SntpSettingsAPIStub/Proxy",
				};
			}

			// A Java name outside these two entries produces null, as it does in every other
			// package table.
			return Lookup (package_com_ralraria_sntpsettingsservice_mappings, klass);
		}
	}
}
