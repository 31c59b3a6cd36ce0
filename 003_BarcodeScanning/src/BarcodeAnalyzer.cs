using System.Collections.Concurrent;
using Android.Util;
using AndroidX.Camera.Core;
using Java.Util.Concurrent;
using Xamarin.Google.MLKit.Vision.BarCode;
using Xamarin.Google.MLKit.Vision.Common;
using static Android.Gms.Extensions.TasksExtensions;

namespace BarcodeScanning;

/// <summary>
/// A barcode analyzer for the image analysis.
/// </summary>
public class BarcodeAnalyzer : Java.Lang.Object, ImageAnalysis.IAnalyzer
{
    /// <summary>
    /// Receives the chosen barcode with its input image, or null for both when closing the image
    /// proxy throws ObjectDisposedException.
    /// </summary>
    private readonly Action<Barcode, InputImage> BarcodeListerner;
    /// <summary>
    /// Shared with whoever records focused frames; every access here locks on the set itself, so
    /// writers should lock on it as well.
    /// </summary>
    private ISet<long> focusedImagesTimestampPool;

    /// <summary>
    /// Gets or sets the Google MLKit barcode scanner options.
    /// </summary>
    public BarcodeScannerOptions ScannerOptions
    {
        get;
        set;
    }

    public BarcodeAnalyzer(Action<Barcode, InputImage> callback, ISet<long> focusedImagesTimestampPool)
    {
        BarcodeListerner = callback;
        this.focusedImagesTimestampPool = focusedImagesTimestampPool;
    }

    /// <summary>
    /// Analyzes the Android camera image, extracts a single barcode and sends it to the listener.
    /// </summary>
    /// <param name="imageProxy">The camera image proxy to analyze.</param>
    public async void Analyze(IImageProxy imageProxy)
    {
        try
        {
            // Frames are matched to the pool by this exact timestamp value.
            var currentTimestamp = imageProxy.Image.Timestamp;

            var isImageFocused = false;
            var hasRetried = false;

            // we only want images that have been auto focused by the camera
            // so check the pool, and if the image is not there yet, try once more after a short wait
            while (true)
            {
                lock (focusedImagesTimestampPool)
                {
                    isImageFocused = focusedImagesTimestampPool.Contains(currentTimestamp);

                    // clean the old timestamps from the pool
                    focusedImagesTimestampPool.Where(t => t <= currentTimestamp).ToList()
                        .ForEach(p => focusedImagesTimestampPool.Remove(p));
                }

                // At most two checks per frame: the first, then one more after the 50 ms sleep.
                if (isImageFocused || hasRetried)
                    break;

                // we're not in a focused image, try again after a short wait
                hasRetried = true;
                // Blocks the analyzer thread, delaying the next frame by up to 50 ms.
                Thread.Sleep(50);
            }

            // An unfocused frame is dropped; the finally block still closes the proxy.
            if (!isImageFocused)
            {
                // we're not using the image, so close it and return
                return;
            }

            var inputImage = InputImage.FromMediaImage(imageProxy.Image, imageProxy.ImageInfo.RotationDegrees);
            Barcode result = null;
            if (inputImage != null)
                result = await ExtractBarcode(inputImage);

            if (result != null)
                BarcodeListerner(result, inputImage);
        }
        catch (Exception)
        {
            // Exception on Extracting Barcode
        }
        finally
        {
            try
            {
                // Closing releases the frame back to CameraX; it must run on every path, including
                // early return and exceptions.
                imageProxy?.Close();
            }
            // ImageProxy is already closed.
            catch (Exception ex)
            {
                if (ex is ObjectDisposedException)
                    BarcodeListerner?.Invoke(null, null);
            }
        }
    }

    /// <summary>
    /// Extracts barcode.
    /// </summary>
    /// <param name="inputImage">Input Image of the camera to be processed on.</param>
    /// <returns></returns>
    public async Task<Barcode> ExtractBarcode(InputImage inputImage)
    {
        // A new scanner client is requested for every frame, using the current ScannerOptions.
        var barcodeScanner = Xamarin.Google.MLKit.Vision.BarCode.BarcodeScanning.GetClient(ScannerOptions);
        Barcode result = null;
        Android.Runtime.JavaList<Barcode> barcodes;
        try
        {
            barcodes = await barcodeScanner.Process(inputImage).AsAsync<Android.Runtime.JavaList<Barcode>>();
        }
        finally
        {
            barcodeScanner.Close();
        }

        if (barcodes.Count == 1)
        {
            result = barcodes[0];
        }
        else if (barcodes.Count > 1)
        {
            for (int barcodesCount = 0; barcodesCount < barcodes.Count; barcodesCount++)
            {
                if (result == null)
                {
                    result = barcodes[barcodesCount];
                }
                else
                {
                    var cp = barcodes[barcodesCount];
                    // Compares half the image width with the box's top edge; with width 640 and
                    // Top 300, the distance is 20.
                    var p1 = inputImage.Width / 2 - result.BoundingBox.Top;
                    var p2 = inputImage.Width / 2 - cp.BoundingBox.Top;
                    // Only a strictly smaller distance replaces the pick, so on ties the earlier
                    // barcode stays.
                    if (Math.Abs(p1) - Math.Abs(p2) > 0)
                    {
                        result = cp;
                    }
                }
            }
        }

        // Null when no barcode was detected.
        return result;
    }
}
