/*
 * Lets the binding runtime find managed types for Java classes in one settings package, on demand.
 * RegisterPackages hands the package path and its lookup function to TypeManager. The first lookup
 * fills a table of javaName:managedName pairs, and each later lookup resolves one name through
 * that table to a Type.
 */
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Type.GetType receives a name known only at run time, so the trimming analysis warning
		/// for that call is suppressed.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static System.Type? Lookup (string[] mappings, string javaType)
		{
			// Returns null when javaType has no entry; Type.GetType also returns null when the
			// mapped name does not load.
			var klass = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			if (klass == null)
				return null;
			return System.Type.GetType (klass);
		}

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the package at index 0 is served by the lookup at index
			// 0.
			global::Java.Interop.TypeManager.RegisterPackages(
				new string[]{ "com/rendatix/sdk/lmprinter/setting" },
				new global::System.Converter<string, global::System.Type>[]{
					lookup_com_rendatix_sdk_lmprinter_setting_package,
				}
			);
		}

		static string[]? mappings_package_com_rendatix_sdk_lmprinter_setting;
		static global::System.Type? lookup_com_rendatix_sdk_lmprinter_setting_package (string klass)
		{
			// Built on the first lookup and reused afterwards.
			if (mappings_package_com_rendatix_sdk_lmprinter_setting == null) {
				// Java nested classes use $ and map to a managed name with outer and inner names
				// joined, for example PrintImageSettings$Halftone to PrintImageSettingsHalftone.
				mappings_package_com_rendatix_sdk_lmprinter_setting = new string[]{
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode",
					"com/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment:Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment",
				};
			}
			return Lookup (mappings_package_com_rendatix_sdk_lmprinter_setting, klass);
		}
	}
}
