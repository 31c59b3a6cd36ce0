// スキャナー SDK の束縛（004）を、JNI の代役と代役のスキャナーの上で動かすテスト。
using Com.Ralraria.Bhtsdk.Barcode;
using Vendor;
using Xunit;

namespace ZaikoSuite.Tests.Bindings
{
    /// <summary>
    /// Tests in this collection run one at a time, since they clear and install devices through the
    /// static HandheldScanners.
    /// </summary>
    [Collection("JniDevices")]
    public class HandheldScannerBindingTests
    {
        sealed class DataListener : Java.Lang.Object, BarcodeScanner_.IBarcodeDataListener_
        {
            public readonly List<(string Data, string Symbology)> Received = new();

            /// <summary>
            /// One event can carry several barcodes; each is added as a (data, symbology) pair in
            /// the order given.
            /// </summary>
            public void OnBarcodeDataReceived(BarcodeDataReceivedEvent_ p0)
            {
                foreach (var d in p0.BarcodeData)
                    Received.Add((d.Data, d.SymbologyValderia));
            }
        }

        [Fact]
        public void ScanReachesDataListenerOnlyWhileClaimed()
        {
            // Clearing first and then installing one device is what lets Single below find exactly
            // one scanner; it throws if there are none or several.
            HandheldScanners.Clear();
            var device = HandheldScanners.Install();
            var manager = BarcodeManager_.Create(null);
            BarcodeScanner_ scanner = manager.BarcodeScanners.Single();
            var listener = new DataListener();
            scanner.AddDataListener(listener);
            scanner.Claim();

            // While the scanner is claimed, Scan returns true and the listener gets exactly this
            // one pair.
            Assert.True(device.Scan("4901234567894", "A"));
            Assert.Equal(new[] { ("4901234567894", "A") }, listener.Received);

            scanner.Close();
            // After Close the same device's Scan returns false and the listener still holds only
            // the first pair.
            Assert.False(device.Scan("CODE39", "M"));
            Assert.Single(listener.Received);
            manager.Destroy();
        }

        [Fact]
        public void MissingScannerServiceSurfacesAsBarcodeException()
        {
            HandheldScanners.Clear();

            // With no device installed after Clear, creating the manager is expected to throw.
            var ex = Assert.Throws<BarcodeException_>(() => BarcodeManager_.Create(null));

            // Assert.Same checks reference identity, so the error code must be the very same
            // object as the static ServiceNotInstalled member.
            Assert.Same(BarcodeException_.ErrorCode_.ServiceNotInstalled, ex.ErrorCode);
        }
    }
}
