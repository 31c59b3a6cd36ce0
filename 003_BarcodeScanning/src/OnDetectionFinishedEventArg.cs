// Stand-in for OnDetectionFinishedEventArg of the camera barcode package BarcodeScanning.Native.Maui (not served).
namespace BarcodeScanning;

/// <summary>
/// Arguments of CameraView.OnDetectionFinished: the barcodes read from one camera frame.
/// </summary>
public class OnDetectionFinishedEventArg : EventArgs
{
    public BarcodeResult[] BarcodeResults { get; set; }
}
