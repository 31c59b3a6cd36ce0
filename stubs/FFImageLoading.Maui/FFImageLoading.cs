// FFImageLoading.Maui の代役。CachedImage は MAUI の Image に、画像サービスは URL の読み込み要求を覚えるだけの実装に渡す。
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace FFImageLoading
{
    /// <summary>読み込み要求（URL と保持期間）。</summary>
    public class TaskParameter
    {
        public string Path { get; }
        public TimeSpan? CacheDuration { get; }

        public TaskParameter(string path, TimeSpan? cacheDuration)
        {
            Path = path;
            CacheDuration = cacheDuration;
        }
    }

    /// <summary>画像の読み込みサービス。</summary>
    public interface IImageService
    {
        TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null);
    }

    /// <summary>
    /// 画像の読み込みサービス。要求した URL を Requested に残す。
    /// </summary>
    public class ImageService : IImageService
    {
        readonly List<string> requested = new List<string>();

        /// <summary>
        /// Requested has no counterpart in FFImageLoading. It keeps every URL passed to LoadUrl,
        /// duplicates included, in call order.
        /// </summary>
        public IReadOnlyList<string> Requested
        {
            get { lock (requested) { return requested.ToArray(); } }
        }

        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null)
        {
            lock (requested) { requested.Add(url); }
            return new TaskParameter(url, cacheDuration);
        }
    }
}

namespace FFImageLoading.Maui
{
    /// <summary>キャッシュ付きの画像表示。MAUI の Image と同じに振る舞う。</summary>
    public class CachedImage : Microsoft.Maui.Controls.Image
    {
    }

    public static class MauiAppBuilderExtensions
    {
        /// <summary>画像サービスを DI に登録する。</summary>
        public static MauiAppBuilder UseFFImageLoading(this MauiAppBuilder builder)
        {
            builder.Services.AddSingleton<IImageService, ImageService>();
            return builder;
        }
    }
}
