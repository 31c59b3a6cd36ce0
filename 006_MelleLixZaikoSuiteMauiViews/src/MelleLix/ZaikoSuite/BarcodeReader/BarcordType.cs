/*
 * Names the barcode symbologies a reader reports; each value is a distinct power of two.
 */
namespace MelleLix.ZaikoSuite.BarcodeReader;

/// <summary>
/// 読み取ったバーコードの種類（値は CommonFunc.BARCORD_TYPE_* と同じ）
/// </summary>
public enum BarcordType
{
    CODABAR = 1,
    CODE39 = 2,
    UPCA = 4,
    UPCE = 8,
    EAN13 = 16,
    EAN8 = 32,
    ITF = 64,
    CODE128 = 256,
    CODE93 = 512,
    QRCODE = 4096,
    GS1_128 = 16384,
}
