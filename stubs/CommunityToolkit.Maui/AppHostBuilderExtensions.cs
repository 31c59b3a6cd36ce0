// CommunityToolkit.Maui の UseMauiCommunityToolkit の代役。代役の部品は登録なしで動くため、ビルダーをそのまま返す。
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>ツールキットを使えるようにする。</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder)
        {
            // Registers nothing, whereas the toolkit's version adds handlers.
            return builder;
        }
    }
}
