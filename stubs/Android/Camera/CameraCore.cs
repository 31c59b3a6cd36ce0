// AndroidX の CameraX（androidx.camera.core: 利用場面 Preview / ImageCapture / ImageAnalysis、カメラの選択・操作・情報、
// ピント合わせの位置）の代役。フレームは端末のカメラの代役（StandInCamera）から ProcessCameraProvider が結び付けたカメラが送る。
using System;
using Android.Hardware.Camera2;
using Google.Common.Util.Concurrent;

namespace AndroidX.Camera.Core
{
    /// <summary>カメラに結び付ける利用場面の基底。</summary>
    public abstract class UseCase : Java.Lang.Object
    {
    }

    /// <summary>Camera2 の設定を足せるビルダー（Camera2Interop.Extender が使う）。</summary>
    public interface IExtendableBuilder
    {
        /// <summary>Camera2 の撮影結果を受けるコールバック</summary>
        internal CameraCaptureSession.CaptureCallback SessionCaptureCallback { get; set; }
    }

    /// <summary>プレビュー（画面への表示）。</summary>
    public sealed class Preview : UseCase
    {
        private ISurfaceProvider surfaceProvider;

        private Preview() { }

        /// <summary>表示先</summary>
        public interface ISurfaceProvider
        {
        }

        /// <summary>表示先を設定する。</summary>
        public void SetSurfaceProvider(ISurfaceProvider provider) => surfaceProvider = provider;

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>希望の解像度。代役の撮像素子は一つの大きさしか持たないので、それで写す。</summary>
            public Builder SetTargetResolution(Android.Util.Size resolution) => this;

            public Preview Build() => new Preview();
        }
    }

    /// <summary>静止画の撮影。</summary>
    public sealed class ImageCapture : UseCase
    {
        /// <summary>撮影の遅れを最小にする撮影モード</summary>
        public const int CaptureModeMinimizeLatency = 1;

        private ImageCapture() { }

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>希望の解像度。代役の撮像素子は一つの大きさしか持たないので、それで写す。</summary>
            public Builder SetTargetResolution(Android.Util.Size resolution) => this;

            /// <summary>撮影モード。代役の撮影は常に遅れが無い。</summary>
            public Builder SetCaptureMode(int mode) => this;

            public ImageCapture Build() => new ImageCapture();
        }
    }

    /// <summary>
    /// 画像解析。カメラのフレームを解析器へ、指定の実行器で一枚ずつ渡す。解析器がフレームを閉じるまで次のフレームは渡さない
    /// （間に来たフレームは捨てる）。
    /// </summary>
    public sealed class ImageAnalysis : UseCase
    {
        private readonly object gate = new object();
        private Java.Util.Concurrent.IExecutor executor;
        private IAnalyzer analyzer;
        private bool analyzing;

        private ImageAnalysis(CameraCaptureSession.CaptureCallback sessionCaptureCallback)
        {
            SessionCaptureCallback = sessionCaptureCallback;
        }

        /// <summary>フレームの解析器</summary>
        public interface IAnalyzer
        {
            /// <summary>フレームを解析する。終わったら image を閉じること。</summary>
            void Analyze(IImageProxy image);
        }

        /// <summary>ビルダーで Camera2Interop から設定された撮影結果のコールバック</summary>
        internal CameraCaptureSession.CaptureCallback SessionCaptureCallback { get; }

        /// <summary>解析器を設定する。フレームは executor で解析器へ渡る。</summary>
        public void SetAnalyzer(Java.Util.Concurrent.IExecutor executor, IAnalyzer analyzer)
        {
            lock (gate)
            {
                this.executor = executor;
                this.analyzer = analyzer;
            }
        }

        /// <summary>解析器を外す。</summary>
        public void ClearAnalyzer()
        {
            lock (gate)
            {
                executor = null;
                analyzer = null;
            }
        }

        /// <summary>カメラからのフレームを解析器へ渡す。解析中か解析器が無ければ捨てる（画像は作らない）。</summary>
        internal void Deliver(Func<Android.Media.Image> capture, int rotationDegrees)
        {
            Java.Util.Concurrent.IExecutor targetExecutor;
            IAnalyzer target;
            lock (gate)
            {
                // A frame that arrives while the analyzer still holds one is dropped for good. The
                // next frame delivered is the first one after Close, whereas CameraX's
                // keep-only-latest mode holds the newest frame and delivers it once the previous
                // one is closed.
                if (analyzer == null || analyzing)
                {
                    return;
                }
                analyzing = true;
                targetExecutor = executor;
                target = analyzer;
            }
            var proxy = new ImageProxy(capture(), rotationDegrees, () =>
            {
                lock (gate)
                {
                    analyzing = false;
                }
            });
            try
            {
                targetExecutor.Execute(new Java.Lang.Runnable(() => target.Analyze(proxy)));
            }
            catch (Exception)
            {
                // 実行器が止まっている（Shutdown 後）。フレームは捨てる。
                proxy.Close();
            }
        }

        public sealed class Builder : Java.Lang.Object, IExtendableBuilder
        {
            private CameraCaptureSession.CaptureCallback sessionCaptureCallback;

            CameraCaptureSession.CaptureCallback IExtendableBuilder.SessionCaptureCallback
            {
                get => sessionCaptureCallback;
                set => sessionCaptureCallback = value;
            }

            /// <summary>希望の解像度。代役の撮像素子は一つの大きさしか持たないので、それで写す。</summary>
            public Builder SetTargetResolution(Android.Util.Size resolution) => this;

            public ImageAnalysis Build() => new ImageAnalysis(sessionCaptureCallback);
        }
    }

    /// <summary>解析器に渡るフレーム。</summary>
    public interface IImageProxy
    {
        /// <summary>フレームの画像</summary>
        Android.Media.Image Image { get; }

        /// <summary>フレームの情報（回転など）</summary>
        IImageInfo ImageInfo { get; }

        /// <summary>フレームを返す（次のフレームが解析器に渡るようになる）。</summary>
        void Close();
    }

    /// <summary>フレームの情報。</summary>
    public interface IImageInfo
    {
        /// <summary>画像を正立させるための時計回りの回転（度）</summary>
        int RotationDegrees { get; }
    }

    /// <summary>カメラのフレーム（IImageProxy の実体）。</summary>
    internal sealed class ImageProxy : IImageProxy, IImageInfo
    {
        private readonly Action onClose;
        private int closed;

        public ImageProxy(Android.Media.Image image, int rotationDegrees, Action onClose)
        {
            Image = image;
            RotationDegrees = rotationDegrees;
            this.onClose = onClose;
        }

        public Android.Media.Image Image { get; }

        public IImageInfo ImageInfo => this;

        public int RotationDegrees { get; }

        public void Close()
        {
            // The exchange makes Close run only once. Later calls neither close the image again
            // nor release the analyzer gate a second time.
            if (System.Threading.Interlocked.Exchange(ref closed, 1) == 0)
            {
                Image.Close();
                onClose();
            }
        }
    }

    /// <summary>使うカメラ（レンズの向き）の選択。</summary>
    public sealed class CameraSelector : Java.Lang.Object
    {
        private CameraSelector(bool back) { IsBack = back; }

        /// <summary>背面カメラ</summary>
        public static CameraSelector DefaultBackCamera { get; } = new CameraSelector(true);

        /// <summary>前面カメラ</summary>
        public static CameraSelector DefaultFrontCamera { get; } = new CameraSelector(false);

        /// <summary>背面のレンズを選ぶか</summary>
        internal bool IsBack { get; }

        /// <summary>端末にこのレンズがあるか</summary>
        internal bool IsAvailable => IsBack ? StandInCamera.HasBackCamera : StandInCamera.HasFrontCamera;
    }

    /// <summary>利用場面を結び付けたカメラ。</summary>
    public interface ICamera
    {
        ICameraControl CameraControl { get; }

        ICameraInfo CameraInfo { get; }
    }

    /// <summary>カメラの操作（ライト、ピント合わせ）。</summary>
    public interface ICameraControl
    {
        /// <summary>ライトを点ける・消す。ライトの無いカメラでは失敗する先物を返す。</summary>
        IListenableFuture EnableTorch(bool torch);

        /// <summary>指定の位置でピントを合わせる。合ったら完了する先物を返す。</summary>
        IListenableFuture StartFocusAndMetering(FocusMeteringAction action);
    }

    /// <summary>カメラの情報。</summary>
    public interface ICameraInfo
    {
        /// <summary>ライト（フラッシュ）があるか</summary>
        bool HasFlashUnit { get; }
    }

    /// <summary>ピント合わせ・測光の位置（0～1 に正規化した座標）。</summary>
    public class MeteringPoint : Java.Lang.Object
    {
        internal MeteringPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        internal float X { get; }

        internal float Y { get; }
    }

    /// <summary>画面上の座標から MeteringPoint を作る。</summary>
    public abstract class MeteringPointFactory : Java.Lang.Object
    {
        private readonly float width;
        private readonly float height;

        protected MeteringPointFactory(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>(x, y) の位置を正規化した点を作る。</summary>
        public MeteringPoint CreatePoint(float x, float y) => new MeteringPoint(x / width, y / height);
    }

    /// <summary>表示面（幅×高さ）の座標から MeteringPoint を作る。</summary>
    public class SurfaceOrientedMeteringPointFactory : MeteringPointFactory
    {
        public SurfaceOrientedMeteringPointFactory(float width, float height) : base(width, height) { }
    }

    /// <summary>ピント合わせ・測光の指示。</summary>
    public sealed class FocusMeteringAction : Java.Lang.Object
    {
        private FocusMeteringAction(MeteringPoint point) { Point = point; }

        /// <summary>ピントを合わせる位置</summary>
        internal MeteringPoint Point { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly MeteringPoint point;

            public Builder(MeteringPoint point) { this.point = point; }

            /// <summary>
            /// Only the point is kept here. The metering modes and the auto-cancel duration that
            /// CameraX's builder also holds have no counterpart in this stub.
            /// </summary>
            public FocusMeteringAction Build() => new FocusMeteringAction(point);
        }
    }

    /// <summary>CameraX の初期設定。</summary>
    public sealed class CameraXConfig : Java.Lang.Object
    {
        internal CameraXConfig() { }

        /// <summary>アプリが CameraX の初期設定を渡す（Application または Activity が実装する）。</summary>
        public interface IProvider
        {
            CameraXConfig CameraXConfig { get; }
        }
    }
}

namespace AndroidX.Camera.Camera2
{
    /// <summary>Camera2 を使う CameraX の既定設定。</summary>
    public static class Camera2Config
    {
        public static AndroidX.Camera.Core.CameraXConfig DefaultConfig() => new AndroidX.Camera.Core.CameraXConfig();
    }
}
