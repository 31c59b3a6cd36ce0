// 端末のカメラ（撮像素子・レンズ・ライト）の代役。CameraX の代役（ProcessCameraProvider が結び付けるカメラ）はここから
// フレームを取る。テストまたはホストが、カメラの前に置く画像を Show で渡す。
using System;

namespace AndroidX.Camera.Core
{
    /// <summary>
    /// 端末のカメラ。カメラの前にある画像（BGRA 32 ビット）と、レンズ・ライトの有無を持つ。
    /// </summary>
    public static class StandInCamera
    {
        private static readonly object gate = new object();
        private static Scene scene;

        /// <summary>背面カメラがあるか</summary>
        public static bool HasBackCamera { get; set; } = true;

        /// <summary>前面カメラがあるか</summary>
        public static bool HasFrontCamera { get; set; } = false;

        /// <summary>ライト（フラッシュ）があるか</summary>
        public static bool HasFlashUnit { get; set; } = true;

        /// <summary>ライトが点いているか（CameraControl.EnableTorch で変わる）</summary>
        public static bool TorchOn { get; internal set; }

        /// <summary>フレームの間隔（ミリ秒）</summary>
        public static int FrameIntervalMillis { get; set; } = 50;

        /// <summary>
        /// カメラの前に画像を置く。以後のフレームはこの画像を写す（置き換えるとピントを合わせ直す）。
        /// </summary>
        /// <param name="width">幅（画素）</param>
        /// <param name="height">高さ（画素）</param>
        /// <param name="bgra32">画素（1 画素 4 バイト、B,G,R,A の順、行の幅は width）</param>
        public static void Show(int width, int height, byte[] bgra32)
        {
            if (width <= 0 || height <= 0 || bgra32 == null || bgra32.Length < width * height * 4)
            {
                throw new ArgumentException("画像の大きさと画素数が合いません。");
            }
            // 撮像素子は輝度を Y 面に写す（ITU-R BT.601）。
            var luminance = new byte[width * height];
            for (int i = 0; i < luminance.Length; i++)
            {
                int b = bgra32[i * 4], g = bgra32[i * 4 + 1], r = bgra32[i * 4 + 2];
                luminance[i] = (byte)((r * 299 + g * 587 + b * 114 + 500) / 1000);
            }
            lock (gate)
            {
                scene = new Scene(width, height, luminance, (scene?.Version ?? 0) + 1);
            }
        }

        /// <summary>カメラの前から画像を除く（フレームが来なくなる）。</summary>
        public static void Clear()
        {
            lock (gate)
            {
                scene = null;
            }
        }

        /// <summary>今カメラの前にある画像（無ければ null）</summary>
        internal static Scene Current
        {
            get
            {
                lock (gate)
                {
                    return scene;
                }
            }
        }

        /// <summary>カメラの前の画像（輝度）。Version は Show のたびに増える。</summary>
        internal sealed class Scene
        {
            public Scene(int width, int height, byte[] luminance, long version)
            {
                Width = width;
                Height = height;
                Luminance = luminance;
                Version = version;
            }

            public int Width { get; }
            public int Height { get; }
            public byte[] Luminance { get; }
            public long Version { get; }
        }
    }
}
