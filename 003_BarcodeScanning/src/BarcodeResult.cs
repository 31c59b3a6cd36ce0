// Stand-in for BarcodeResult of the camera barcode package BarcodeScanning.Native.Maui (not served).
namespace BarcodeScanning;

/// <summary>
/// One barcode read from a camera frame.
/// </summary>
public class BarcodeResult
{
    /// <summary>Symbology.</summary>
    public BarcodeFormats BarcodeFormat { get; set; }

    /// <summary>The value in readable form.</summary>
    public string DisplayValue { get; set; }

    /// <summary>The encoded value as is.</summary>
    public string RawValue { get; set; }

    /// <summary>Where the barcode lies in the upright camera image, in pixels.</summary>
    public Microsoft.Maui.Graphics.Rect BoundingBox2 { get; set; }

    /// <summary>Width of the upright camera image, in pixels.</summary>
    public double ImageWidth { get; set; }

    /// <summary>Height of the upright camera image, in pixels.</summary>
    public double ImageHeight { get; set; }
}
