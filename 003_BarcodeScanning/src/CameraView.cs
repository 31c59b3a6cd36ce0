// Stand-in for the CameraView of the camera barcode package BarcodeScanning.Native.Maui (not served on plain net10.0),
// written from BarcodeScannerPage's use of it: it runs this part's BarcodeAnalyzer on the frames of the camera.
using Android.Hardware.Camera2;
using AndroidX.Camera.Camera2.InterOp;
using AndroidX.Camera.Core;
using AndroidX.Camera.Lifecycle;
using AndroidX.Camera.View;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Xamarin.Google.MLKit.Vision.BarCode;
using Xamarin.Google.MLKit.Vision.Common;

namespace BarcodeScanning;

/// <summary>
/// A camera view that reads barcodes. While CameraEnabled is true it binds the back camera (the front one when there
/// is no back camera) to a preview in a BarcodeView and to an image analysis that runs BarcodeAnalyzer on every frame
/// the camera reports as focused, and raises OnDetectionFinished for each barcode read.
/// </summary>
public class CameraView : View
{
    /// <summary>
    /// Each symbology with its ML Kit format; a symbology ML Kit reads under another format (MicroQR, I2OF5) comes after
    /// the one it is reported as.
    /// </summary>
    private static readonly (BarcodeFormats Symbology, int Format)[] formats =
    {
        (BarcodeFormats.Code128, Barcode.FormatCode128),
        (BarcodeFormats.Code39, Barcode.FormatCode39),
        (BarcodeFormats.Code93, Barcode.FormatCode93),
        (BarcodeFormats.CodaBar, Barcode.FormatCodabar),
        (BarcodeFormats.DataMatrix, Barcode.FormatDataMatrix),
        (BarcodeFormats.Ean13, Barcode.FormatEan13),
        (BarcodeFormats.Ean8, Barcode.FormatEan8),
        (BarcodeFormats.Itf, Barcode.FormatItf),
        (BarcodeFormats.QRCode, Barcode.FormatQrCode),
        (BarcodeFormats.Upca, Barcode.FormatUpcA),
        (BarcodeFormats.Upce, Barcode.FormatUpcE),
        (BarcodeFormats.Pdf417, Barcode.FormatPdf417),
        (BarcodeFormats.MicroQR, Barcode.FormatQrCode),
        (BarcodeFormats.I2OF5, Barcode.FormatItf),
    };

    /// <summary>Timestamps of the frames the camera reported as focused; BarcodeAnalyzer analyzes only those.</summary>
    private readonly ISet<long> focusedImagesTimestampPool = new HashSet<long>();
    /// <summary>The dispatcher of the thread that created the view; detections are raised on it when there is one.</summary>
    private readonly IDispatcher creatorDispatcher = Microsoft.Maui.Dispatching.Dispatcher.GetForCurrentThread();
    private BarcodeFormats barcodeSymbologies;
    private bool cameraEnabled;
    private bool torchOn;
    private BarcodeView barcodeView;
    private PreviewView previewView;
    private ProcessCameraProvider cameraProvider;
    private ImageAnalysis imageAnalysis;
    private BarcodeAnalyzer barcodeAnalyzer;
    private Java.Util.Concurrent.IExecutorService analyzerExecutor;
    private ICamera camera;

    /// <summary>
    /// Raised with the barcodes read from one frame.
    /// </summary>
    public event EventHandler<OnDetectionFinishedEventArg> OnDetectionFinished;

    /// <summary>
    /// Gets or sets the resolution asked for the analyzed images.
    /// </summary>
    public CaptureQuality CaptureQuality { get; set; } = CaptureQuality.Medium;

    /// <summary>
    /// Gets or sets the symbologies to read; none set reads every symbology.
    /// </summary>
    public BarcodeFormats BarcodeSymbologies
    {
        get => barcodeSymbologies;
        set
        {
            barcodeSymbologies = value;
            // The analyzer takes its options anew for every frame, so a change applies from the next frame on.
            if (barcodeAnalyzer != null)
                barcodeAnalyzer.ScannerOptions = CreateScannerOptions(value);
        }
    }

    /// <summary>
    /// Gets or sets whether the camera runs.
    /// </summary>
    public bool CameraEnabled
    {
        get => cameraEnabled;
        set
        {
            if (cameraEnabled == value)
                return;
            cameraEnabled = value;
            if (value)
                StartCamera();
            else
                StopCamera();
        }
    }

    /// <summary>
    /// Gets whether the running camera has a torch; false while the camera does not run.
    /// </summary>
    public bool DeviceHasTorch => camera?.CameraInfo.HasFlashUnit ?? false;

    /// <summary>
    /// Gets or sets whether the torch is on; it is applied whenever the camera has a torch.
    /// </summary>
    public bool TorchOn
    {
        get => torchOn;
        set
        {
            torchOn = value;
            if (DeviceHasTorch)
                camera.CameraControl.EnableTorch(value);
        }
    }

    private void StartCamera()
    {
        var context = Android.App.Application.Context;
        if (barcodeView == null)
        {
            barcodeView = new BarcodeView(context);
            previewView = new PreviewView(context);
            barcodeView.AddView(previewView);
        }
        cameraProvider = (ProcessCameraProvider)ProcessCameraProvider.GetInstance(context).Get();

        // CaptureQuality.Medium asks for 1280x720.
        var resolution = new Android.Util.Size(1280, 720);
        var preview = new Preview.Builder().SetTargetResolution(resolution).Build();
        preview.SetSurfaceProvider(previewView.SurfaceProvider);

        var analysisBuilder = new ImageAnalysis.Builder().SetTargetResolution(resolution);
        new Camera2Interop.Extender(analysisBuilder).SetSessionCaptureCallback(new FocusedFrameRecorder(focusedImagesTimestampPool));
        imageAnalysis = analysisBuilder.Build();
        barcodeAnalyzer = new BarcodeAnalyzer(OnBarcodeDetected, focusedImagesTimestampPool)
        {
            ScannerOptions = CreateScannerOptions(barcodeSymbologies)
        };
        analyzerExecutor = Java.Util.Concurrent.Executors.NewSingleThreadExecutor();
        imageAnalysis.SetAnalyzer(analyzerExecutor, barcodeAnalyzer);

        var cameraSelector = cameraProvider.HasCamera(CameraSelector.DefaultBackCamera)
            ? CameraSelector.DefaultBackCamera
            : CameraSelector.DefaultFrontCamera;
        camera = cameraProvider.BindToLifecycle(barcodeView, cameraSelector, preview, imageAnalysis);
        if (torchOn && DeviceHasTorch)
            camera.CameraControl.EnableTorch(true);
    }

    private void StopCamera()
    {
        cameraProvider?.UnbindAll();
        imageAnalysis?.ClearAnalyzer();
        analyzerExecutor?.Shutdown();
        lock (focusedImagesTimestampPool)
            focusedImagesTimestampPool.Clear();
        camera = null;
        imageAnalysis = null;
        barcodeAnalyzer = null;
        analyzerExecutor = null;
    }

    /// <summary>
    /// ML Kit options for the symbologies; none set reads every format.
    /// </summary>
    private static BarcodeScannerOptions CreateScannerOptions(BarcodeFormats symbologies)
    {
        var format = formats.Where(f => symbologies.HasFlag(f.Symbology))
            .Aggregate(Barcode.FormatAllFormats, (all, f) => all | f.Format);
        return new BarcodeScannerOptions.Builder().SetBarcodeFormats(format).Build();
    }

    /// <summary>
    /// Receives the barcode BarcodeAnalyzer chose in a frame and raises OnDetectionFinished with it.
    /// </summary>
    private void OnBarcodeDetected(Barcode barcode, InputImage inputImage)
    {
        // Both are null when the analyzer could not close an already closed frame.
        if (barcode == null || inputImage == null)
            return;

        var box = barcode.BoundingBox;
        var sideways = inputImage.RotationDegrees % 180 != 0;
        var result = new BarcodeResult
        {
            BarcodeFormat = formats.First(f => f.Format == barcode.Format).Symbology,
            DisplayValue = barcode.DisplayValue,
            RawValue = barcode.RawValue,
            BoundingBox2 = new Microsoft.Maui.Graphics.Rect(box.Left, box.Top, box.Width(), box.Height()),
            ImageWidth = sideways ? inputImage.Height : inputImage.Width,
            ImageHeight = sideways ? inputImage.Width : inputImage.Height,
        };
        var args = new OnDetectionFinishedEventArg { BarcodeResults = new[] { result } };
        if (creatorDispatcher != null)
            creatorDispatcher.Dispatch(() => OnDetectionFinished?.Invoke(this, args));
        else
            OnDetectionFinished?.Invoke(this, args);
    }

    /// <summary>
    /// Records the timestamp of every frame the camera reports as focused into the pool BarcodeAnalyzer reads.
    /// </summary>
    private sealed class FocusedFrameRecorder : CameraCaptureSession.CaptureCallback
    {
        private readonly ISet<long> focusedImagesTimestampPool;

        public FocusedFrameRecorder(ISet<long> focusedImagesTimestampPool)
        {
            this.focusedImagesTimestampPool = focusedImagesTimestampPool;
        }

        public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
        {
            var afState = (ControlAFState)result.Get(CaptureResult.ControlAfState);
            if (afState == ControlAFState.PassiveFocused || afState == ControlAFState.FocusedLocked)
            {
                lock (focusedImagesTimestampPool)
                    focusedImagesTimestampPool.Add(result.Get(CaptureResult.SensorTimestamp));
            }
        }
    }
}
