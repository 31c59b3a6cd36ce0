// Google ML Kit のバーコード検出（Xamarin.Google.MLKit.Vision.BarCode / .Common: Barcode, BarcodeScannerOptions, BarcodeScanning,
// IBarcodeScanner, InputImage）の代役。検出は ZXing.Net に渡す。
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Google.MLKit.Vision.Common;
using ZXing;

namespace Xamarin.Google.MLKit.Vision.Common
{
    /// <summary>
    /// 検出にかける画像。カメラのフレームと、それを正立させる回転を持つ。
    /// </summary>
    public class InputImage : Java.Lang.Object
    {
        private readonly Android.Media.Image image;

        private InputImage(Android.Media.Image image, int rotationDegrees)
        {
            this.image = image;
            RotationDegrees = rotationDegrees;
        }

        /// <summary>カメラのフレームから作る。rotationDegrees は 0, 90, 180, 270 のいずれか。</summary>
        public static InputImage FromMediaImage(Android.Media.Image image, int rotationDegrees)
        {
            if (rotationDegrees % 90 != 0 || rotationDegrees < 0 || rotationDegrees > 270)
            {
                throw new Java.Lang.IllegalArgumentException("Invalid rotation: " + rotationDegrees);
            }
            return new InputImage(image, rotationDegrees);
        }

        /// <summary>画像の幅（回転前）</summary>
        public int Width => image.Width;

        /// <summary>画像の高さ（回転前）</summary>
        public int Height => image.Height;

        /// <summary>画像を正立させるための時計回りの回転（度）</summary>
        public int RotationDegrees { get; }

        /// <summary>正立させた輝度面とその幅・高さ。</summary>
        internal (byte[] Luminance, int Width, int Height) UprightLuminance()
        {
            byte[] source = image.Luminance ?? throw new Java.Lang.IllegalStateException("Image is already closed");
            int w = image.Width, h = image.Height;
            if (RotationDegrees == 0)
            {
                return (source, w, h);
            }
            bool swap = RotationDegrees != 180;
            int ow = swap ? h : w, oh = swap ? w : h;
            var upright = new byte[source.Length];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // 時計回りに回した先の位置
                    int nx, ny;
                    switch (RotationDegrees)
                    {
                        case 90: nx = h - 1 - y; ny = x; break;
                        case 180: nx = w - 1 - x; ny = h - 1 - y; break;
                        default: nx = y; ny = w - 1 - x; break;
                    }
                    upright[ny * ow + nx] = source[y * w + x];
                }
            }
            return (upright, ow, oh);
        }
    }
}

namespace Xamarin.Google.MLKit.Vision.BarCode
{
    /// <summary>
    /// 検出したバーコード。
    /// </summary>
    public class Barcode : Java.Lang.Object
    {
        public const int FormatAllFormats = 0;
        public const int FormatCode128 = 1;
        public const int FormatCode39 = 2;
        public const int FormatCode93 = 4;
        public const int FormatCodabar = 8;
        public const int FormatDataMatrix = 16;
        public const int FormatEan13 = 32;
        public const int FormatEan8 = 64;
        public const int FormatItf = 128;
        public const int FormatQrCode = 256;
        public const int FormatUpcA = 512;
        public const int FormatUpcE = 1024;
        /// <summary>
        /// This stub has no Aztec format constant, which ML Kit defines.
        /// </summary>
        public const int FormatPdf417 = 2048;

        private readonly int left, top, right, bottom;

        internal Barcode(int format, string rawValue, string displayValue, int left, int top, int right, int bottom)
        {
            Format = format;
            RawValue = rawValue;
            DisplayValue = displayValue;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        /// <summary>種類（Format* の値）</summary>
        public int Format { get; }

        /// <summary>符号化されている値そのまま</summary>
        public string RawValue { get; }

        /// <summary>人が読む形の値</summary>
        public string DisplayValue { get; }

        /// <summary>正立させた画像上のバーコードの範囲（呼ぶたびに新しい Rect）</summary>
        public Android.Graphics.Rect BoundingBox => new Android.Graphics.Rect(left, top, right, bottom);
    }

    /// <summary>検出するバーコードの種類の指定。</summary>
    public class BarcodeScannerOptions : Java.Lang.Object
    {
        private BarcodeScannerOptions(int formats) { Formats = formats; }

        /// <summary>検出する種類（Format* の論理和、FormatAllFormats ならすべて）</summary>
        internal int Formats { get; }

        public class Builder : Java.Lang.Object
        {
            private int formats;

            /// <summary>検出する種類を指定する。</summary>
            public Builder SetBarcodeFormats(int format, params int[] moreFormats)
            {
                formats = (moreFormats ?? Array.Empty<int>()).Aggregate(format, (all, f) => all | f);
                return this;
            }

            public BarcodeScannerOptions Build() => new BarcodeScannerOptions(formats);
        }
    }

    /// <summary>バーコード検出器を作る。</summary>
    public static class BarcodeScanning
    {
        /// <summary>options の種類を検出する検出器を返す。</summary>
        public static IBarcodeScanner GetClient(BarcodeScannerOptions options)
            => new ZXingBarcodeScanner(options ?? throw new ArgumentNullException(nameof(options)));
    }

    /// <summary>バーコード検出器。</summary>
    public interface IBarcodeScanner
    {
        /// <summary>画像のバーコードを検出する。結果（JavaList&lt;Barcode&gt;）は別スレッドで完了するタスクで返る。</summary>
        Android.Gms.Tasks.Task Process(InputImage image);

        /// <summary>検出器を閉じ、その資源を放す。</summary>
        void Close();
    }

    /// <summary>
    /// ZXing.Net で検出する検出器。
    /// </summary>
    internal sealed class ZXingBarcodeScanner : IBarcodeScanner
    {
        private static readonly (int Format, BarcodeFormat ZXing)[] formatTable =
        {
            (Barcode.FormatCode128, BarcodeFormat.CODE_128),
            (Barcode.FormatCode39, BarcodeFormat.CODE_39),
            (Barcode.FormatCode93, BarcodeFormat.CODE_93),
            (Barcode.FormatCodabar, BarcodeFormat.CODABAR),
            (Barcode.FormatDataMatrix, BarcodeFormat.DATA_MATRIX),
            (Barcode.FormatEan13, BarcodeFormat.EAN_13),
            (Barcode.FormatEan8, BarcodeFormat.EAN_8),
            (Barcode.FormatItf, BarcodeFormat.ITF),
            (Barcode.FormatQrCode, BarcodeFormat.QR_CODE),
            (Barcode.FormatUpcA, BarcodeFormat.UPC_A),
            (Barcode.FormatUpcE, BarcodeFormat.UPC_E),
            (Barcode.FormatPdf417, BarcodeFormat.PDF_417),
        };

        private readonly BarcodeScannerOptions options;

        public ZXingBarcodeScanner(BarcodeScannerOptions options) { this.options = options; }

        public Android.Gms.Tasks.Task Process(InputImage image)
            => new Android.Gms.Tasks.Task(System.Threading.Tasks.Task.Run<Java.Lang.Object>(() => Detect(image)));

        // ZXing の読取器は検出ごとに作って捨てるので、閉じるときに放すものはない。
        public void Close() { }

        private Android.Runtime.JavaList<Barcode> Detect(InputImage image)
        {
            var (luminance, width, height) = image.UprightLuminance();
            var reader = new BarcodeReaderGeneric();
            reader.Options.TryHarder = true;
            // GS1-128 の値は先頭に "]C1"、区切りに GS（0x1D）が付く。Codabar の値はスタート・ストップ文字を含む。
            reader.Options.AssumeGS1 = true;
            reader.Options.ReturnCodabarStartEnd = true;
            if (options.Formats != Barcode.FormatAllFormats)
            {
                reader.Options.PossibleFormats = formatTable.Where(f => (options.Formats & f.Format) != 0).Select(f => f.ZXing).ToList();
            }
            var found = reader.DecodeMultiple(new PlanarYUVLuminanceSource(luminance, width, height, 0, 0, width, height, false));
            var barcodes = new Android.Runtime.JavaList<Barcode>();
            foreach (var result in found ?? Array.Empty<Result>())
            {
                var format = formatTable.FirstOrDefault(f => f.ZXing == result.BarcodeFormat).Format;
                // A result whose ZXing format is not in formatTable is dropped, even when all
                // formats were requested, so this stub reports a format such as Aztec that ZXing
                // decodes as nothing, unlike ML Kit, which reports Aztec codes.
                if (format == 0)
                {
                    continue;
                }
                var points = result.ResultPoints?.Where(p => p != null).ToArray() ?? Array.Empty<ResultPoint>();
                // With no result points the box becomes all zeros, so BoundingBox is never null
                // here, unlike ML Kit, where it can be null.
                int left = points.Length == 0 ? 0 : (int)points.Min(p => p.X);
                int top = points.Length == 0 ? 0 : (int)points.Min(p => p.Y);
                int right = points.Length == 0 ? 0 : (int)Math.Ceiling(points.Max(p => p.X));
                int bottom = points.Length == 0 ? 0 : (int)Math.Ceiling(points.Max(p => p.Y));
                barcodes.Add(new Barcode(format, result.Text, DisplayValueOf(format, result.Text), left, top, right, bottom));
            }
            return barcodes;
        }

        /// <summary>
        /// 人が読む形の値: GS1-128 は先頭の "]C1" を除き、Codabar はスタート・ストップ文字を除く。ほかは値そのまま。
        /// </summary>
        private static string DisplayValueOf(int format, string rawValue)
        {
            if (format == Barcode.FormatCode128 && rawValue.StartsWith("]C1"))
            {
                return rawValue.Substring(3);
            }
            if (format == Barcode.FormatCodabar && rawValue.Length >= 2)
            {
                return rawValue.Substring(1, rawValue.Length - 2);
            }
            return rawValue;
        }
    }
}
