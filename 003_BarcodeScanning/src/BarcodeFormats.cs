// Stand-in for BarcodeFormats of the camera barcode package BarcodeScanning.Native.Maui (not served).
namespace BarcodeScanning;

/// <summary>
/// Barcode symbologies to read (combine with |). A result's name is handed to the app as its barcode type.
/// </summary>
[Flags]
public enum BarcodeFormats
{
    Code128 = 1,
    Code39 = 2,
    Code93 = 4,
    CodaBar = 8,
    DataMatrix = 16,
    Ean13 = 32,
    Ean8 = 64,
    Itf = 128,
    QRCode = 256,
    Upca = 512,
    Upce = 1024,
    Pdf417 = 2048,
    MicroQR = 4096,
    I2OF5 = 8192,
}
