// Android の android.content.pm（PackageManager, PackageInfo, 画面向き・構成変更・権限の列挙）の代役。
using System;

namespace Android.Content.PM
{
    /// <summary>
    /// インストール済みパッケージの情報。代役ではアプリ自身の版だけを返す。
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // Any package name gets the app's own version and the flags are ignored, whereas
            // Android throws NameNotFoundException for a package that is not installed; version
            // 2.3.4 gives code 20304.
            var version = Android.App.AndroidHost.AppVersion;
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = version.ToString(),
                VersionCode = version.Major * 10000 + Math.Max(0, version.Minor) * 100 + Math.Max(0, version.Build),
            };
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode => VersionCode;
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128,
        Permissions = 4096,
        Signatures = 64,
    }

    /// <summary>権限の判定結果</summary>
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        FullSensor = 10,
        Locked = 14,
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1,
        Mnc = 2,
        Locale = 4,
        Touchscreen = 8,
        Keyboard = 16,
        KeyboardHidden = 32,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
        Density = 4096,
        LayoutDirection = 8192,
        FontScale = 1073741824,
    }
}
