// Square Picasso（Xamarin の Square.Picasso バインディング: Picasso, RequestCreator, MemoryPolicy, NetworkPolicy, OkHttp3Downloader）の代役。
// 画像は OkHttp3 の代役で取ってきて、BitmapFactory の代役で Bitmap にする。
using System;
using Android.Content;
using Android.Graphics;
using Square.OkHttp3;

namespace Square.Picasso
{
    public enum MemoryPolicy
    {
        NoCache = 1,
        NoStore = 2,
    }

    public enum NetworkPolicy
    {
        NoCache = 1,
        NoStore = 2,
        Offline = 4,
    }

    /// <summary>画像の取得口</summary>
    public class OkHttp3Downloader : Java.Lang.Object
    {
        public OkHttp3Downloader(OkHttpClient client) { Client = client; }

        internal OkHttpClient Client { get; }
    }

    /// <summary>画像の読み込み器。</summary>
    public class Picasso : Java.Lang.Object
    {
        private readonly OkHttp3Downloader downloader;

        private Picasso(Context context, OkHttp3Downloader downloader)
        {
            Context = context;
            this.downloader = downloader ?? new OkHttp3Downloader(new OkHttpClient.Builder().Build());
        }

        public Context Context { get; }

        public RequestCreator Load(string path) => new RequestCreator(this, path);

        internal Bitmap Fetch(string path, int targetWidth, int targetHeight)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("Path must not be empty.");
            var response = downloader.Client.Execute(new Request.Builder().Url(path).Build());
            if (!response.IsSuccessful) throw new Java.IO.IOException("HTTP " + response.Code);
            var bitmap = BitmapFactory.DecodeByteArray(response.Body, 0, response.Body.Length)
                ?? throw new Java.IO.IOException("Failed to decode stream.");
            return targetWidth > 0 && targetHeight > 0 ? Bitmap.CreateScaledBitmap(bitmap, targetWidth, targetHeight, true) : bitmap;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private OkHttp3Downloader downloader;

            public Builder(Context context) { this.context = context; }

            public Builder Downloader(OkHttp3Downloader value) { downloader = value; return this; }

            public Picasso Build() => new Picasso(context, downloader);
        }
    }

    /// <summary>一つの画像の読み込み指定</summary>
    public class RequestCreator : Java.Lang.Object
    {
        private readonly Picasso picasso;
        private readonly string path;
        private int width;
        private int height;

        internal RequestCreator(Picasso picasso, string path)
        {
            this.picasso = picasso;
            this.path = path;
        }

        /// <summary>
        /// Both kinds of policy are ignored and nothing is cached, whereas Picasso keeps a memory
        /// cache and honours these flags.
        /// </summary>
        public RequestCreator MemoryPolicy(MemoryPolicy policy, params MemoryPolicy[] additional) => this;

        public RequestCreator NetworkPolicy(NetworkPolicy policy, params NetworkPolicy[] additional) => this;

        public RequestCreator Resize(int targetWidth, int targetHeight)
        {
            width = targetWidth;
            height = targetHeight;
            return this;
        }

        /// <summary>
        /// CenterInside, CenterCrop and Fit all return the request unchanged, so only Resize
        /// affects the image; Picasso would crop it, fit it or measure the target view.
        /// </summary>
        public RequestCreator CenterInside() => this;

        public RequestCreator CenterCrop() => this;

        public RequestCreator Fit() => this;

        /// <summary>画像を取ってくる（呼び出し元を止める）。</summary>
        public Bitmap Get() => picasso.Fetch(path, width, height);

        /// <summary>裏で画像を取ってきて、UI キューでビューに載せ、成功または失敗を知らせる。</summary>
        public void Into(Android.Widget.ImageView target, Action onSuccess, Action<Exception> onError)
        {
            // No earlier request for the same view is cancelled, unlike in Picasso, so when two
            // calls target one view, the one that finishes last sets the image.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    var bitmap = picasso.Fetch(path, width, height);
                    target.Post(() =>
                    {
                        target.SetImageBitmap(bitmap);
                        onSuccess?.Invoke();
                    });
                }
                catch (Exception e)
                {
                    target.Post(() => onError?.Invoke(e));
                }
            });
        }

        public void Into(Android.Widget.ImageView target) => Into(target, null, null);
    }
}
