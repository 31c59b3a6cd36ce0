// Stand-in for CaptureQuality of the camera barcode package BarcodeScanning.Native.Maui (not served).
namespace BarcodeScanning;

/// <summary>
/// Resolution of the camera images the analyzer gets.
/// </summary>
public enum CaptureQuality
{
    /// <summary>1280×720</summary>
    Medium,
}
