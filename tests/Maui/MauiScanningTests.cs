// MAUI アプリのカメラでの読み取り（BarcodeScannerPage）を、ライセンス確認の後ろから利用者と同じ操作（読取ボタンを押し、
// カメラの前にバーコードを置く）で確かめ、読んだ値が読取を頼んだ画面に返ることを見る。
using AndroidX.Camera.Core;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Scanner;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Xunit;
using ZaikoSuiteHost;
using ZXing;
using ZXing.Common;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// Both test classes in the "AndroidHost" collection run one after another, and the class gets
    /// one MauiAppFixture instance shared by its tests.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiScanningTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>画面と同じ大きさの白地の画像の (x, y) にバーコードを描いて、カメラの前に置く。</summary>
        private static void ShowToCamera(BarcodeFormat format, string value, int x, int y, int width, int height)
        {
            // Each pixel of the encoded code takes 4 bytes, and the row copy below relies on that;
            // Margin = 2 adds a quiet zone around the bars.
            var code = new BarcodeWriterPixelData { Format = format, Options = new EncodingOptions { Width = width, Height = height, Margin = 2 } }.Write(value);
            int w = (int)MauiHost.ScreenSize.Width, h = (int)MauiHost.ScreenSize.Height;
            var pixels = new byte[w * h * 4];
            // Filling every byte with 255 makes the whole frame opaque white, so the barcode is
            // the only dark content the scanner sees.
            Array.Fill(pixels, (byte)255);
            // Each code row lands at screen row y + row, starting at column x, and nothing is
            // clipped. For (140, 280) on a 400-wide screen, row 0 starts at byte (280 * 400 + 140)
            // * 4 = 448560.
            for (int row = 0; row < code.Height; row++)
                Buffer.BlockCopy(code.Pixels, row * code.Width * 4, pixels, ((y + row) * w + x) * 4, code.Width * 4);
            StandInCamera.Show(w, h, pixels);
        }

        /// <summary>
        /// バーコード検証: 読取ボタンでカメラの画面が開き、読取枠の外（見出しの所）に置いた QR は読まず、枠の中に置くと読んで戻り、
        /// 内容と種類が出る。在庫参照（品目別）では、枠の赤線にかかる品目の JAN を読むと、その品目を引いて品目コードが出る。
        /// </summary>
        [Fact]
        public void CameraScan_ReturnsCodeToAskingPage()
        {
            // Whatever fails, the finally block clears the camera image, so a later scanner page
            // in the collection never reads a leftover code.
            try
            {
                var reading = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01"), "ツール", "バーコード検証");
                // 読取枠（画面 400x800 で 4,164 から 392x360）の外の QR は読まず、中に置くと読んで戻る
                MauiSession.Press(reading, "TargetScanImageButton");
                // The scanner page is kept so the test can check below that it is still the
                // current page.
                var scanner = MauiSession.WaitFor<BarcodeScannerPage>();
                // This QR covers y 20 to 140, which is above the frame's top edge at y 164.
                ShowToCamera(BarcodeFormat.QR_CODE, "ZS-QR-0001", 140, 20, 120, 120);
                MauiHost.RunFor(1500);
                // After 1.5 s the scanner page is still current, so the code outside the frame was
                // not read.
                Assert.Same(scanner, MauiHost.CurrentPage);
                // This QR covers x 140 to 260 and y 280 to 400, which lies inside the frame (x 4
                // to 396, y 164 to 524).
                ShowToCamera(BarcodeFormat.QR_CODE, "ZS-QR-0001", 140, 280, 120, 120);
                // Assert.Same requires the original page instance to come back, so the value goes
                // to the page that asked for it.
                Assert.Same(reading, MauiSession.WaitFor<BarcodeReadingPage>());
                Assert.Equal("ZS-QR-0001", MauiHost.Control<InputView>(reading, "BarcodeContentDisplayLabel").Text);
                Assert.Equal("QR", MauiHost.Control<InputView>(reading, "BarcodeTypeDisplayLabel").Text);
                // The QR is cleared here so the next scanner page does not read it.
                StandInCamera.Clear();

                // 品目の JAN（横長のバーコードは枠の赤線 y=344 にかかって読む）
                var search = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01"), "在庫参照", "品目別");
                MauiSession.Press(search, "ArticleScanImageButton");
                MauiSession.WaitFor<BarcodeScannerPage>();
                // The article scan runs with a fresh EAN-13 at (80, 250), requesting 240 by 90
                // pixels.
                ShowToCamera(BarcodeFormat.EAN_13, "4901234567900", 80, 250, 240, 90);
                Assert.Same(search, MauiSession.WaitFor<StockSummarySearchPage>());
                // The lookup after the scan is asynchronous, so RunUntil polls the label and the
                // screen dump explains any timeout.
                Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Label>(search, "ArticleCodeLabel").Text == "NOTE-A4"), ScreenText.Dump(search));
                // The article entry keeps the raw barcode, while the label above shows the article
                // code that was looked up.
                Assert.Equal("4901234567900", MauiHost.Control<Entry>(search, "ArticleEntry").Text);
            }
            finally
            {
                // Clearing again covers the EAN-13 frame and any path where an assertion threw
                // early.
                StandInCamera.Clear();
            }
        }
    }
}
