// Android の android.os.Build / Build.VERSION / BuildVersionCodes / Process の代役。端末情報は固定の代役端末を表す。
namespace Android.OS
{
    /// <summary>
    /// 端末の製造元・機種・OS 版。
    /// </summary>
    public static class Build
    {
        /// <summary>
        /// These are settable here, while Android's Build fields are read-only values that come
        /// from the device.
        /// </summary>
        public static string Manufacturer { get; set; } = "StandIn";
        public static string Model { get; set; } = "StandIn Android Host";
        public static string Brand { get; set; } = "standin";
        public static string Device { get; set; } = "standin";
        public static string Product { get; set; } = "standin";
        public static string Serial { get; set; } = "unknown";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
            public static string Release { get; set; } = "13";
        }
    }

    /// <summary>API レベル</summary>
    public enum BuildVersionCodes
    {
        Base = 1, Kitkat = 19, Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34,
    }

    /// <summary>プロセス</summary>
    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>アプリの終了。代役では全アクティビティを閉じる。</summary>
        public static void KillProcess(int pid) => Android.App.ActivityStack.KillAll();
    }
}
