// Android の android.hardware.camera2（撮影セッションの撮影結果: ピントの状態と撮影時刻）と
// AndroidX の androidx.camera.camera2.interop.Camera2Interop（CameraX のビルダーに Camera2 のコールバックを足す）の代役。
using System;

namespace Android.Hardware.Camera2
{
    /// <summary>撮影セッション。</summary>
    public abstract class CameraCaptureSession : Java.Lang.Object
    {
        /// <summary>フレームごとの撮影結果を受けるコールバック。</summary>
        public abstract class CaptureCallback : Java.Lang.Object
        {
            /// <summary>フレームの撮影が終わった。result にピントの状態と撮影時刻がある。</summary>
            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
            {
            }
        }
    }

    /// <summary>フレームの撮影要求。</summary>
    public sealed class CaptureRequest : Java.Lang.Object
    {
        internal CaptureRequest() { }
    }

    /// <summary>フレームの撮影結果。</summary>
    public class CaptureResult : Java.Lang.Object
    {
        private readonly ControlAFState afState;
        private readonly long sensorTimestamp;

        internal CaptureResult(ControlAFState afState, long sensorTimestamp)
        {
            this.afState = afState;
            this.sensorTimestamp = sensorTimestamp;
        }

        /// <summary>オートフォーカスの状態（ControlAFState）</summary>
        public static Key<int> ControlAfState { get; } = new Key<int>("android.control.afState");

        /// <summary>撮影時刻（ナノ秒）。同じフレームの Image.Timestamp と同じ値。</summary>
        public static Key<long> SensorTimestamp { get; } = new Key<long>("android.sensor.timestamp");

        /// <summary>key の値を返す。</summary>
        public T Get<T>(Key<T> key)
        {
            // Only the autofocus state and sensor timestamp are known. Any other key throws
            // ArgumentException, unlike Android, which returns null for a key the result does not
            // contain.
            object value = ReferenceEquals(key, ControlAfState) ? (object)(int)afState
                : ReferenceEquals(key, SensorTimestamp) ? (object)sensorTimestamp
                : throw new ArgumentException("この撮影結果に無い項目です: " + key.Name);
            return (T)value;
        }

        /// <summary>撮影結果の項目。</summary>
        public sealed class Key<T>
        {
            internal Key(string name) { Name = name; }

            public string Name { get; }
        }
    }

    /// <summary>フレームの撮影結果（全項目）。</summary>
    public sealed class TotalCaptureResult : CaptureResult
    {
        internal TotalCaptureResult(ControlAFState afState, long sensorTimestamp) : base(afState, sensorTimestamp) { }
    }

    /// <summary>オートフォーカスの状態。</summary>
    public enum ControlAFState
    {
        Inactive = 0,
        PassiveScan = 1,
        PassiveFocused = 2,
        ActiveScan = 3,
        FocusedLocked = 4,
        NotFocusedLocked = 5,
        PassiveUnfocused = 6,
    }
}

namespace AndroidX.Camera.Camera2.InterOp
{
    /// <summary>CameraX の利用場面に Camera2 の設定を足す。</summary>
    public static class Camera2Interop
    {
        /// <summary>ビルダーに Camera2 の設定を足す。</summary>
        public sealed class Extender
        {
            private readonly AndroidX.Camera.Core.IExtendableBuilder builder;

            public Extender(AndroidX.Camera.Core.IExtendableBuilder builder) { this.builder = builder; }

            /// <summary>フレームごとの撮影結果を受けるコールバックを設定する。</summary>
            public Extender SetSessionCaptureCallback(Android.Hardware.Camera2.CameraCaptureSession.CaptureCallback callback)
            {
                builder.SessionCaptureCallback = callback;
                return this;
            }
        }
    }
}
