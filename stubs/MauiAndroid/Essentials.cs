// MAUI Essentials の Android 側（Microsoft.Maui.ApplicationModel.Platform.CurrentActivity）の代役。
// 素の net10.0 の Platform には Android の member が無いので、C# の static 拡張メンバーとして足す。
namespace Microsoft.Maui.ApplicationModel
{
    public static class PlatformAndroidExtensions
    {
        extension(Platform)
        {
            /// <summary>いちばん上のアクティビティ</summary>
            public static Android.App.Activity CurrentActivity => Android.App.AndroidHost.CurrentActivity;

            /// <summary>アプリのコンテキスト</summary>
            public static Android.Content.Context AppContext => Android.App.Application.Context;
        }
    }
}
