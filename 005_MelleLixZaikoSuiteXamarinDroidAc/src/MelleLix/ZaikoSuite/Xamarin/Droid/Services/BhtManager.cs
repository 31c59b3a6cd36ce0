/*
 * Declares the scan callback signature: scanned text plus its symbol type.
 */
namespace MelleLix.ZaikoSuite.Xamarin.Droid.Services
{
    public delegate void BhtScanned(string scannedData, string symbolType);
}
