// Android の android.R（Android.Resource: フレームワークのリソース ID）と Android.Manifest.Permission の代役。
// ID の値は Debian の android-framework-res（framework-res.apk）のものと同じ。
using System;
using System.Reflection;

namespace Android
{
    /// <summary>
    /// フレームワークのリソース ID。
    /// </summary>
    public sealed partial class Resource
    {
        public static class Attribute
        {
            public const int ProgressBarStyle = 0x01010077;
            public const int ProgressBarStyleSmall = 0x01010079;
            public const int ProgressBarStyleLarge = 0x0101007a;
            public const int StateFocused = 0x0101009c;
            public const int StateEnabled = 0x0101009e;
            public const int StateChecked = 0x010100a0;
            public const int StateSelected = 0x010100a1;
            public const int StatePressed = 0x010100a7;
        }

        public static class Id
        {
            public const int Content = 0x01020002;
            public const int List = 0x0102000a;
            public const int Message = 0x0102000b;
            public const int Text1 = 0x01020014;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Home = 0x0102002c;
            public const int Day = 0x01020242;
            public const int Month = 0x01020347;
            public const int Year = 0x01020503;
        }

        public static class Color
        {
            public const int White = 0x0106000b;
            public const int Black = 0x0106000c;
            public const int Transparent = 0x0106000d;

            /// <summary>"@android:color/white" などの色</summary>
            internal static Android.Graphics.Color Named(string name)
            {
                switch (name)
                {
                    // Any name other than white and black gives transparent, while Android defines
                    // many more framework colours.
                    case "white": return Android.Graphics.Color.White;
                    case "black": return Android.Graphics.Color.Black;
                    default: return Android.Graphics.Color.Transparent;
                }
            }
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
            public const int SimpleListItemSingleChoice = 0x0109000f;
            public const int SelectDialogSingleChoice = 0x01090012;
        }

        /// <summary>"day" と "id" から ID を引く（GetIdentifier(name, type, "android")）。無ければ 0。</summary>
        internal static int Lookup(string type, string name)
        {
            // Only the types id, attr, color and layout are searched, and only for the constants
            // listed in this class; any other framework name gives 0, even where Android's
            // GetIdentifier would find it.
            string nested = type switch { "id" => "Id", "attr" => "Attribute", "color" => "Color", "layout" => "Layout", _ => null };
            if (nested == null || name == null) return 0;
            var holder = typeof(Resource).GetNestedType(nested);
            string pascal = string.Concat(Array.ConvertAll(name.Split('_'), p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));
            var field = holder?.GetField(pascal, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return field == null ? 0 : (int)field.GetRawConstantValue();
        }
    }

    public static partial class Manifest
    {
        public static class Permission
        {
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string Camera = "android.permission.CAMERA";
            public const string Internet = "android.permission.INTERNET";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string Vibrate = "android.permission.VIBRATE";
        }
    }
}
