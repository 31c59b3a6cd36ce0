/*
 * Draws barcodes with ZXing into 4-byte-per-pixel buffers, shows them to StandInCamera, and runs
 * CameraView until OnDetectionFinished delivers a result. Barcode renders one symbol, Compose
 * pastes symbols onto a white canvas at given offsets, and Scan enables the camera and pumps the
 * Android host queue until the first result arrives or the limit runs out. Scan disables the
 * camera and clears the shown image in a finally block, so the next test starts with an empty
 * camera.
 */
using System;
using System.Threading.Tasks;
using AndroidX.Camera.Core;
using BarcodeScanning;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace ZaikoSuite.Tests.Camera
{
    public class CameraViewTests
    {
        /// <summary>
        /// Renders one symbol with a margin of 2 at the requested pixel size.
        /// </summary>
        private static PixelData Barcode(BarcodeFormat format, string value, int width, int height)
            => new BarcodeWriterPixelData
            {
                Format = format,
                Options = new EncodingOptions { Width = width, Height = height, Margin = 2 },
            }.Write(value);

        /// <summary>白地の画像（BGRA）に、バーコードの画像をそれぞれの位置へ置く。</summary>
        private static byte[] Compose(int width, int height, params (PixelData Image, int X, int Y)[] parts)
        {
            // Uses 4 bytes per pixel; filling every byte with 255 makes the canvas white and
            // opaque.
            var pixels = new byte[width * height * 4];
            Array.Fill(pixels, (byte)255);
            foreach (var (image, x, y) in parts)
            {
                for (int row = 0; row < image.Height; row++)
                {
                    // Copies one row at a time. The destination offset is ((y + row) * width + x)
                    // * 4; for a part at (0, 20) on a 480-wide canvas, row 0 lands at byte 38400.
                    // Positions must keep each part inside the canvas.
                    Buffer.BlockCopy(image.Pixels, row * image.Width * 4, pixels, ((y + row) * width + x) * 4, image.Width * 4);
                }
            }
            return pixels;
        }

        /// <summary>
        /// カメラの前に画像を置き、CameraView を動かして最初に知らされたバーコードを返す。
        /// </summary>
        private static BarcodeResult Scan(int width, int height, byte[] pixels, BarcodeFormats symbologies)
        {
            StandInCamera.Show(width, height, pixels);
            var view = new CameraView { BarcodeSymbologies = symbologies };
            // RunContinuationsAsynchronously keeps continuations from running inline on the thread
            // that raises the detection event.
            var detected = new TaskCompletionSource<BarcodeResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult keeps only the first detection; later events are ignored.
            view.OnDetectionFinished += (sender, e) => detected.TrySetResult(e.BarcodeResults[0]);
            try
            {
                view.CameraEnabled = true;
                // 結果はアプリの UI キューに載ることがあるので、キューを回しながら待つ
                Assert.True(Android.App.AndroidHost.RunUntil(() => detected.Task.IsCompleted, 10000), "バーコードが読み取られなかった");
            }
            finally
            {
                view.CameraEnabled = false;
                StandInCamera.Clear();
            }
            // The task has already been checked as complete, so Result returns without blocking.
            return detected.Task.Result;
        }

        /// <summary>
        /// カメラの前に置いたバーコードを、CameraView が BarcodeAnalyzer で読み取って OnDetectionFinished で知らせる。
        /// </summary>
        [Fact]
        public void CameraView_ReadsBarcodeShownToCamera()
        {
            var code = Barcode(BarcodeFormat.CODE_128, "ZS-0001234", 480, 160);

            // The 160-pixel-high code is pasted at y = 20 on a 200-high canvas, so it spans rows
            // 20 to 179; this is the range checked on the bounding box's top.
            BarcodeResult result = Scan(480, 200, Compose(480, 200, (code, 0, 20)), BarcodeFormats.Code128 | BarcodeFormats.QRCode);

            Assert.Equal(BarcodeFormats.Code128, result.BarcodeFormat);
            Assert.Equal("ZS-0001234", result.RawValue);
            Assert.Equal("ZS-0001234", result.DisplayValue);
            Assert.Equal(480, result.ImageWidth);
            Assert.Equal(200, result.ImageHeight);
            Assert.InRange(result.BoundingBox2.Top, 20, 180);
        }

        /// <summary>
        /// 一つのフレームに二つあれば、上端が画像の幅の半分に近い方を知らせる（幅 400 なら上端 232 の方が 52 の方より近い）。
        /// </summary>
        [Fact]
        public void CameraView_OfTwoBarcodesReportsTheOneWhoseTopIsNearerHalfTheWidth()
        {
            var upper = Barcode(BarcodeFormat.QR_CODE, "UPPER", 120, 120);
            var lower = Barcode(BarcodeFormat.QR_CODE, "LOWER", 120, 120);

            // Only QR codes are enabled and both symbols are QR, so the choice between them
            // depends only on their position.
            BarcodeResult result = Scan(400, 400, Compose(400, 400, (upper, 20, 20), (lower, 250, 200)), BarcodeFormats.QRCode);

            Assert.Equal(BarcodeFormats.QRCode, result.BarcodeFormat);
            Assert.Equal("LOWER", result.RawValue);
        }
    }
}
