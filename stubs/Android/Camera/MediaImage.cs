// Android の android.media.Image（カメラのフレーム 1 枚）の代役。
// カメラの代役が作る YUV_420_888 のフレームで、バーコード検出に使う輝度（Y 面）を持つ。
using System;

namespace Android.Media
{
    /// <summary>
    /// カメラのフレーム。幅・高さ・撮影時刻（ナノ秒）と輝度面を持つ。
    /// </summary>
    public class Image : Java.Lang.Object
    {
        internal Image(int width, int height, long timestamp, byte[] luminance)
        {
            Width = width;
            Height = height;
            Timestamp = timestamp;
            Luminance = luminance;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>撮影時刻（ナノ秒、単調増加）。同じフレームの撮影結果（CaptureResult.SensorTimestamp）と同じ値。</summary>
        public long Timestamp { get; }

        /// <summary>Y 面（1 画素 1 バイト、行の幅は Width）。Close 後は null。</summary>
        internal byte[] Luminance { get; private set; }

        /// <summary>フレームを返す。以後画素は読めない。</summary>
        public void Close() => Luminance = null;
    }
}
