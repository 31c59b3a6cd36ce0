// AndroidX の androidx.camera.lifecycle.ProcessCameraProvider（利用場面をカメラに結び付ける）と、結び付けたカメラの代役。
// 結び付けたカメラは端末のカメラの代役（StandInCamera）の前にある画像を一定間隔で撮り、フレームごとにピントの状態と
// 撮影時刻を Camera2 の撮影結果コールバックへ知らせてから、画像解析（ImageAnalysis）へ渡す。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Hardware.Camera2;
using AndroidX.Camera.Core;
using Google.Common.Util.Concurrent;

namespace AndroidX.Camera.Lifecycle
{
    /// <summary>
    /// アプリ全体で一つのカメラ提供者。利用場面を（ライフサイクルの持ち主ごとに）カメラへ結び付ける。
    /// </summary>
    public sealed class ProcessCameraProvider : Java.Lang.Object
    {
        private static readonly ProcessCameraProvider instance = new ProcessCameraProvider();

        private readonly object gate = new object();
        private readonly List<BoundCamera> cameras = new List<BoundCamera>();

        private ProcessCameraProvider() { }

        /// <summary>カメラ提供者を返す先物（すぐ完了する）。</summary>
        public static IListenableFuture GetInstance(Android.Content.Context context) => SettableFuture.Of(instance);

        /// <summary>端末に選択のレンズがあるか</summary>
        public bool HasCamera(CameraSelector cameraSelector) => cameraSelector.IsAvailable;

        /// <summary>
        /// 利用場面を選択のカメラへ結び付け、撮影を始める。同じ持ち主・同じカメラなら既にあるカメラへ足す。
        /// </summary>
        public ICamera BindToLifecycle(Java.Lang.Object lifecycleOwner, CameraSelector cameraSelector, params UseCase[] useCases)
        {
            if (!cameraSelector.IsAvailable)
            {
                throw new Java.Lang.IllegalArgumentException("No available camera can be found");
            }
            lock (gate)
            {
                var camera = cameras.FirstOrDefault(c => c.Owner == lifecycleOwner && c.Selector == cameraSelector && !c.IsStopped);
                if (camera == null)
                {
                    camera = new BoundCamera(lifecycleOwner, cameraSelector);
                    cameras.Add(camera);
                }
                camera.Add(useCases);
                return camera;
            }
        }

        /// <summary>すべての結び付けを解き、撮影を止める。</summary>
        public void UnbindAll()
        {
            List<BoundCamera> stopping;
            lock (gate)
            {
                stopping = new List<BoundCamera>(cameras);
                cameras.Clear();
            }
            stopping.ForEach(c => c.Stop());
        }
    }

    /// <summary>
    /// 利用場面を結び付けたカメラ。撮影の間、自分のスレッドでフレームを撮る。
    /// </summary>
    internal sealed class BoundCamera : Java.Lang.Object, ICamera, ICameraControl, ICameraInfo
    {
        private readonly object gate = new object();
        private readonly List<UseCase> useCases = new List<UseCase>();
        private readonly List<SettableFuture> focusRequests = new List<SettableFuture>();
        private readonly CaptureSession session = new CaptureSession();
        private readonly CaptureRequest request = new CaptureRequest();
        private readonly ManualResetEventSlim stopped = new ManualResetEventSlim();
        private long lastTimestamp;
        private long focusedVersion = -1;
        private long lockedVersion = -1;
        private bool activeScan;

        public BoundCamera(Java.Lang.Object owner, CameraSelector selector)
        {
            Owner = owner;
            Selector = selector;
            new Thread(Run) { IsBackground = true, Name = "StandInCamera" }.Start();
        }

        public Java.Lang.Object Owner { get; }

        public CameraSelector Selector { get; }

        public ICameraControl CameraControl => this;

        public ICameraInfo CameraInfo => this;

        public bool HasFlashUnit => StandInCamera.HasFlashUnit;

        public void Add(UseCase[] added)
        {
            lock (gate)
            {
                useCases.AddRange(added.Where(u => u != null && !useCases.Contains(u)));
            }
        }

        public void Stop() => stopped.Set();

        /// <summary>撮影を止めたか</summary>
        public bool IsStopped => stopped.IsSet;

        public IListenableFuture EnableTorch(bool torch)
        {
            var result = new SettableFuture();
            if (!HasFlashUnit)
            {
                result.SetException(new Java.Lang.IllegalStateException("No flash unit"));
                return result;
            }
            StandInCamera.TorchOn = torch;
            result.Set(null);
            return result;
        }

        /// <summary>
        /// The action's metering points are ignored, and the future completes with null on the
        /// frame after the active scan, whereas CameraX completes it with a FocusMeteringResult.
        /// </summary>
        public IListenableFuture StartFocusAndMetering(FocusMeteringAction action)
        {
            var result = new SettableFuture();
            lock (gate)
            {
                focusRequests.Add(result);
            }
            return result;
        }

        /// <summary>止めるまで（持ち主の Activity が破棄されるまで）フレームを撮り続ける。</summary>
        private void Run()
        {
            while (!stopped.Wait(StandInCamera.FrameIntervalMillis))
            {
                // Capture stops only when an Activity owner is destroyed; CameraX also closes the
                // camera while its lifecycle owner is stopped and reopens it when the owner starts
                // again.
                if (Owner is Android.App.Activity activity && activity.IsDestroyed)
                {
                    Stop();
                    break;
                }
                var scene = StandInCamera.Current;
                if (scene != null)
                {
                    Capture(scene);
                }
            }
        }

        /// <summary>フレームを一枚撮り、撮影結果を知らせてから画像解析へ渡す。</summary>
        private void Capture(StandInCamera.Scene scene)
        {
            // 撮影時刻（ナノ秒）はフレームごとに必ず増える。
            long now = (long)(System.Diagnostics.Stopwatch.GetTimestamp() * (1e9 / System.Diagnostics.Stopwatch.Frequency));
            long timestamp = lastTimestamp = Math.Max(now, lastTimestamp + 1);
            var result = new TotalCaptureResult(NextFocusState(scene.Version), timestamp);
            UseCase[] targets;
            lock (gate)
            {
                targets = useCases.ToArray();
            }
            foreach (var analysis in targets.OfType<ImageAnalysis>())
            {
                analysis.SessionCaptureCallback?.OnCaptureCompleted(session, request, result);
                analysis.Deliver(() => new Android.Media.Image(scene.Width, scene.Height, timestamp, scene.Luminance), 0);
            }
        }

        /// <summary>
        /// このフレームのピントの状態。画像が置き換わると最初のフレームでピントを探し（PassiveScan）、以後は合っている
        /// （PassiveFocused）。StartFocusAndMetering の後は次のフレームで探し（ActiveScan）、以後その画像の間は固定（FocusedLocked）で、
        /// その時に先物が完了する。
        /// </summary>
        private ControlAFState NextFocusState(long sceneVersion)
        {
            List<SettableFuture> done = null;
            ControlAFState state;
            lock (gate)
            {
                if (focusRequests.Count > 0 && !activeScan)
                {
                    activeScan = true;
                    focusedVersion = lockedVersion = sceneVersion;
                    state = ControlAFState.ActiveScan;
                }
                else
                {
                    if (activeScan)
                    {
                        activeScan = false;
                        done = new List<SettableFuture>(focusRequests);
                        focusRequests.Clear();
                    }
                    if (sceneVersion != focusedVersion)
                    {
                        focusedVersion = sceneVersion;
                        lockedVersion = -1;
                        state = ControlAFState.PassiveScan;
                    }
                    else
                    {
                        state = lockedVersion == sceneVersion ? ControlAFState.FocusedLocked : ControlAFState.PassiveFocused;
                    }
                }
            }
            done?.ForEach(f => f.Set(null));
            return state;
        }

        /// <summary>撮影セッション</summary>
        private sealed class CaptureSession : CameraCaptureSession
        {
        }
    }
}
