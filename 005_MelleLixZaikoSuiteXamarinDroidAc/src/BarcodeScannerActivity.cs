/*
 * Shows a full-screen camera preview with an adjustable guide frame, reads barcodes from analysis
 * frames, and returns the first code that lies inside the frame to the calling activity. OnCreate
 * wires up the views and asks for the camera provider. It also restores the frame shape and light
 * setting saved for the current scan target. The camera use cases are bound later, when the
 * provider's listener runs on the main thread. Analyzer results reach HandleScanResult, which
 * filters them through checkScannableArea, maps the format to a display name and finishes with the
 * type and data as extras. The frame shape cycles with a button, is cached as a rectangle for hit
 * tests, and is written back to shared preferences per target in OnDestroy.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Camera.Camera2;
using AndroidX.Camera.Core;
using AndroidX.Camera.Lifecycle;
using AndroidX.Camera.View;
using AndroidX.Core.Content;

using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity
{
    /// <summary>
    /// バーコードスキャナー画面
    /// </summary>
    [Android.App.Activity(Label = "バーコード読取", Theme = "@style/BarcodeScannerTheme",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BarcodeScannerActivity : AndroidX.AppCompat.App.AppCompatActivity, ISurfaceHolderCallback, CameraXConfig.IProvider
    {
        /// <summary>
        /// Which caller field is being scanned. It selects the preference key under which the frame
        /// shape is loaded and saved, and stays NONE when the data store holds nothing usable.
        /// </summary>
        private ScannerTargetItem targetItem = ScannerTargetItem.NONE;
        /// <summary>
        /// Current guide frame shape. After loading, only changeScannerType updates it, and
        /// saveDefaultValues persists whatever it holds on destroy.
        /// </summary>
        private ScannerType scannerType = ScannerType.Normal;

        /// <summary>
        /// Set only when the use cases are bound in the provider listener; until then, light and
        /// tap-to-focus requests do nothing.
        /// </summary>
        private ICamera _camera;
        private PreviewView viewFinder;
        private ImageCapture imageCapture;
        /// <summary>
        /// Single-threaded executor handed to the image analyzer, so frames are analysed one at a
        /// time. It is shut down in OnDestroy.
        /// </summary>
        private Java.Util.Concurrent.IExecutorService cameraExecutor;
        private FrameLayout scannerFrameLayout;
        private FrameLayout scannableAreaLayout;
        private View horizontalLine;
        private View verticalLine;
        private View leftVerticalLine;
        private View rightVerticalLine;
        private TextView ScannerHeaderTextView;
        private LinearLayout ScanAreaButtonLinearLayout;
        private LinearLayout ScannerFooterLinearLayout;
        /// <summary>
        /// Real display size in pixels, filled in by the camera listener. It is the coordinate
        /// space for metering points and for scaling barcode boxes; while it is null, the camera
        /// isn't ready yet.
        /// </summary>
        private Point displaySize = null;

        /// <summary>
        /// Screen bounds of the guide frame. They are built lazily on the first hit test and
        /// cleared whenever the frame shape changes, so the next test reads the new layout.
        /// </summary>
        private Rect scannableRect = null;
        /// <summary>
        /// Latches after the first accepted barcode, so frames that still arrive before the
        /// activity closes are ignored.
        /// </summary>
        private bool scanned = false;

        private DeviceService sounder = DeviceService.Instance;

        Switch lightSwitch;
        Button ScanAreaButton;
        Button cancelButton;
        View spaceView1;
        View spaceView2;

        /// <summary>
        /// Supplies CameraX with the default Camera2-based configuration when the process camera
        /// provider initialises.
        /// </summary>
        public CameraXConfig CameraXConfig => Camera2Config.DefaultConfig();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.BarcodeScanner);

            viewFinder = FindViewById<PreviewView>(Resource.Id.viewFinder);
            scannerFrameLayout = FindViewById<FrameLayout>(Resource.Id.scannerFrameLayout);
            scannableAreaLayout = FindViewById<FrameLayout>(Resource.Id.scannableAreaLayout);
            horizontalLine = FindViewById<View>(Resource.Id.horizontalLine);
            verticalLine = FindViewById<View>(Resource.Id.verticalLine);
            leftVerticalLine = FindViewById<View>(Resource.Id.leftVerticalLine);
            rightVerticalLine = FindViewById<View>(Resource.Id.rightVerticalLine);
            ScannerHeaderTextView = FindViewById<TextView>(Resource.Id.ScannerHeaderTextView);
            ScanAreaButtonLinearLayout = FindViewById<LinearLayout>(Resource.Id.ScanAreaButtonLinearLayout);
            ScannerFooterLinearLayout = FindViewById<LinearLayout>(Resource.Id.ScannerFooterLinearLayout);
            spaceView1 = FindViewById<View>(Resource.Id.spaceView1);
            spaceView2 = FindViewById<View>(Resource.Id.spaceView2);
            ScanAreaButton = FindViewById<Button>(Resource.Id.ScanAreaButton);

            lightSwitch = FindViewById<Switch>(Resource.Id.lightSwitch);
            // The handler reads the switch state itself, so both user taps and the programmatic
            // set in loadDefaultValues go through setLight. setLight ignores the request while no
            // camera is bound.
            lightSwitch.CheckedChange += (arg, e) => { setLight(lightSwitch.Checked); };

            // カメラ開始
            try
            {
               // Only registers a listener; binding happens later through the main executor, so
               // the analysis executor created below is in place when the analyzer is attached.
               StartCamera();
            }
            catch (Exception ex)
            {
                // The dialog's OK button closes the activity; returning here skips the remaining
                // setup.
                showError(new Exception("カメラを使用できません。", ex));
                return;
            }

            // バーコード解析
            cameraExecutor = Java.Util.Concurrent.Executors.NewSingleThreadExecutor();

            //読取エリアキャンセルボタン
            cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            // Finishing without SetResult leaves the caller with the default cancelled result.
            cancelButton.Click += (arg, e) => { this.Finish(); };

            ScanAreaButton.Click += ScanAreaButton_Click;
            viewFinder.Click += viewFinder_Click;

            //画面再描画

            ViewGroup.MarginLayoutParams lpHeader = (ViewGroup.MarginLayoutParams)ScannerHeaderTextView.LayoutParameters;
            ViewGroup.MarginLayoutParams lpScan = (ViewGroup.MarginLayoutParams)ScanAreaButtonLinearLayout.LayoutParameters;
            ViewGroup.MarginLayoutParams lpFooter = (ViewGroup.MarginLayoutParams)ScannerFooterLinearLayout.LayoutParameters;
            // This local hides the displaySize field and is used only for the panel heights below,
            // so the field stays null until the camera listener sets it.
            Point displaySize = new Point();
            WindowManager.DefaultDisplay.GetSize(displaySize);

            // Screen height left over after a camera area 90% of the width tall. For example, 1080
            // by 2280 leaves 2280 - 972 = 1308, split below into 654 for the header, 261 for the
            // button row and 392 for the footer.
            int displaySizeByCamera = displaySize.Y - (int)(displaySize.X * 0.9);

            lpHeader.Height = (int)(displaySizeByCamera * 0.5); //読取タイトルレイアウト
            lpScan.Height = (int)(displaySizeByCamera * 0.2); //読取ボタンレイアウト
            lpFooter.Height = (int)(displaySizeByCamera * 0.3); //フッターレイアウト

            ScannerHeaderTextView.LayoutParameters = lpHeader;
            ScanAreaButtonLinearLayout.LayoutParameters = lpScan;
            ScannerFooterLinearLayout.LayoutParameters = lpFooter;

            //スキャンターゲット設定
            targetItem = ScannerTargetItem.NONE;
            try
            {
                // The stored value is unboxed as int and cast. A missing key, a value of another
                // type or any other failure leaves the target at NONE.
                if (Framework.Application.Instance.DataStore["Q_ScannerTargetItem"] != null)
                {
                    targetItem = (ScannerTargetItem)(int)Framework.Application.Instance.DataStore["Q_ScannerTargetItem"];
                }
            }
            catch
            {
            }
            System.Console.WriteLine("targetItem:" + targetItem.ToString());

            // Needs targetItem set first, since it picks the preference key, and must run before
            // changeScannerType so the saved shape, not the field default, is applied.
            loadDefaultValues();

            changeScannerType(scannerType);
        }

        /// <summary>
        /// ScanAreaButton押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanAreaButton_Click(object sender, EventArgs e)
        {
            // Cycles Normal, then narrow 1D/2D, then narrow 2D, then square 2D. From square 2D, or
            // any other value, it falls back to Normal.
            ScannerType localScannerType = ScannerType.Normal;
            if (scannerType == ScannerType.Normal)
            {
                localScannerType = ScannerType.Narrow_1D_And_BarCode_2D;
            }
            else if (scannerType == ScannerType.Narrow_1D_And_BarCode_2D)
            {
                localScannerType = ScannerType.Narrow_2D;
            }
            else if (scannerType == ScannerType.Narrow_2D)
            {
                localScannerType = ScannerType.Square_2D;
            }
            changeScannerType(localScannerType);
        }

        /// <summary>
        /// 読取枠変更
        /// </summary>
        /// <param name="type"></param>
        private void changeScannerType(ScannerType type)
        {
            // These are the views' live layout parameter objects; they are changed in place and
            // reassigned at the end so the views lay out again.
            LinearLayout.LayoutParams llScanArea = (LinearLayout.LayoutParams)scannableAreaLayout.LayoutParameters;
            LinearLayout.LayoutParams llspaceView1 = (LinearLayout.LayoutParams)spaceView1.LayoutParameters;
            LinearLayout.LayoutParams llspaceView2 = (LinearLayout.LayoutParams)spaceView2.LayoutParameters;

            //----２D読取枠
            if (type == ScannerType.Narrow_2D || type == ScannerType.Square_2D)
            {
                // The two 2D shapes use a plain outline colour and show the side markers; the
                // other shapes use the scan target drawable and hide the markers.
                scannableAreaLayout.Background = GetDrawable(Resource.Color.DivDefaultOutlineScannableArea2d);
                leftVerticalLine.Visibility = ViewStates.Visible;
                rightVerticalLine.Visibility = ViewStates.Visible;
            }
            else
            {
                scannableAreaLayout.Background = GetDrawable(Resource.Drawable.DivDefaultScanTarget);
                leftVerticalLine.Visibility = ViewStates.Gone;
                rightVerticalLine.Visibility = ViewStates.Gone;
            }

            // Sizes are fractions of the screen width; on a 1080-pixel-wide screen the frame is
            // 432 pixels high and the side markers 129 pixels.
            Point displaySize = new Point();
            WindowManager.DefaultDisplay.GetSize(displaySize);

            if (type == ScannerType.Narrow_1D_And_BarCode_2D)
            {
                scannerType = ScannerType.Narrow_1D_And_BarCode_2D;

                // Weight 0 makes the fixed height take effect, and the visible spacers take up the
                // remaining room.
                llScanArea.Weight = 0;
                llScanArea.Height = (int)(displaySize.X * 0.4);
                llScanArea.Width = (int)(displaySize.X * 0.4);

                verticalLine.Visibility = ViewStates.Visible;
                spaceView1.Visibility = ViewStates.Visible;
                spaceView2.Visibility = ViewStates.Visible;
            }
            else if (type == ScannerType.Narrow_2D)
            {
                scannerType = ScannerType.Narrow_2D;

                llScanArea.Weight = 0;
                llScanArea.Height = (int)(displaySize.X * 0.4);
                // Full width with a 40% height gives a wide strip rather than a square.
                llScanArea.Width = ViewGroup.LayoutParams.MatchParent;

                leftVerticalLine.LayoutParameters.Height = (int)(displaySize.X * 0.12);
                rightVerticalLine.LayoutParameters.Height = (int)(displaySize.X * 0.12);

                // The vertical guide line is hidden here, and checkScannableArea doesn't test it
                // in this shape, so upright 1D codes are not accepted.
                verticalLine.Visibility = ViewStates.Invisible;
                spaceView1.Visibility = ViewStates.Visible;
                spaceView2.Visibility = ViewStates.Visible;
            }
            else if (type == ScannerType.Square_2D)
            {
                scannerType = ScannerType.Square_2D;

                llScanArea.Weight = 0;
                llScanArea.Height = (int)(displaySize.X * 0.4);
                llScanArea.Width = (int)(displaySize.X * 0.4);

                leftVerticalLine.LayoutParameters.Height = (int)(displaySize.X * 0.12);
                rightVerticalLine.LayoutParameters.Height = (int)(displaySize.X * 0.12);

                verticalLine.Visibility = ViewStates.Invisible;
                spaceView1.Visibility = ViewStates.Visible;
                spaceView2.Visibility = ViewStates.Visible;
            }
            else
            {
                scannerType = ScannerType.Normal;

                // Weight 1 with zero height lets the frame fill the space between the header and
                // the button row, while the spacers are removed.
                llScanArea.Weight = 1;
                llScanArea.Height = 0;
                llScanArea.Width = ViewGroup.LayoutParams.MatchParent;

                verticalLine.Visibility = ViewStates.Visible;
                spaceView1.Visibility = ViewStates.Gone;
                spaceView2.Visibility = ViewStates.Gone;
            }

            scannableAreaLayout.LayoutParameters = llScanArea;
            spaceView1.LayoutParameters = llspaceView1;
            spaceView2.LayoutParameters = llspaceView2;

            // Forces checkScannableArea to rebuild the rectangle from the new layout on its next
            // call.
            this.scannableRect = null;
        }

        private void viewFinder_Click(object sender, EventArgs e)
        {
            // Before the camera listener has run, there is nothing to focus and no size for the
            // metering space.
            if (_camera == null || displaySize == null)
            {
                return;
            }

            SurfaceOrientedMeteringPointFactory factory = new
            SurfaceOrientedMeteringPointFactory(displaySize.X, displaySize.Y);

            // Despite the names, centerWidth is a vertical position (the horizontal guide line's
            // pivot, by default its centre) and centerHeight a horizontal one. They are passed to
            // CreatePoint as x then y, so focus lands where the guide lines cross.
            float centerWidth = scannableAreaLayout.Top + horizontalLine.Top + horizontalLine.PivotY;
            float centerHeight = scannableAreaLayout.Left + verticalLine.Left + verticalLine.PivotX;
            MeteringPoint autoFocusPoint = factory.CreatePoint(centerHeight, centerWidth);
            FocusMeteringAction ame = new FocusMeteringAction.Builder(autoFocusPoint).Build();
            _camera.CameraControl.StartFocusAndMetering(ame);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Any pause, such as switching apps or the screen turning off, closes the scanner, and
            // OnDestroy then saves the settings.
            this.Finish();
        }

        /// <summary>
        /// 画面の消滅
        /// </summary>
        protected override void OnDestroy()
        {
            // Hides a soft keyboard that may still be attached to the focused view before the
            // window goes away.
            var view = CurrentFocus;

            if (view != null)
            {
                var manager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                manager.HideSoftInputFromWindow(view.WindowToken, 0);
            }

            // Persists the light switch and the frame shape last in use for the current target.
            saveDefaultValues();

            // Stops the analysis thread from taking new work; tasks already submitted may still
            // complete.
            cameraExecutor.Shutdown();

            base.OnDestroy();
        }

        /// <summary>
        /// Entry point for analyzer results. It receives the frame's height and width so box
        /// coordinates can be scaled to the screen, and the scanned flag makes the first code that
        /// passes the area check the only one returned.
        /// </summary>
        public void HandleScanResult(global::Xamarin.Google.MLKit.Vision.BarCode.Barcode scannedCode, int scannerHeight, int scannerWidth)
        {
            if (!scanned)
            {
                if (scannedCode == null)
                {
                    return;
                }

                if (!checkScannableArea(scannedCode, scannerHeight, scannerWidth))
                {
                    return;
                }

                scanned = true;
                // Marks the code as handled before building the result, so any later call returns
                // at once.
                sounder.PlayBeep(BeepType.Result);

                Intent intent = new Intent(Intent.ActionProcessText);
                string value = scannedCode.RawValue;
                string type;

                switch (scannedCode.Format)
                {
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatCode128:

                        type = "Code 128";

                        //valueの最後が029ならValueの値から削除する
                        string lastChar = value.Substring(value.Length - 1);
                        if (lastChar == char.ConvertFromUtf32(29).ToString())
                        {
                            value = value.Substring(0, value.Length - 1);
                        }

                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatCode39:

                        type = "Code 39";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatCode93:

                        type = "Code 93";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatCodabar:

                        type = "Codabar";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatDataMatrix:

                        type = "DataMatrix";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatEan13:

                        type = "EAN-13";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatEan8:

                        type = "EAN-8";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatItf:

                        type = "Interleaved 25";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatQrCode:

                        type = "QrCode";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatUpcA:

                        type = "UPC-A";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatUpcE:

                        type = "UPC-E";
                        break;
                    case global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatPdf417:

                        type = "PDF417";
                        break;
                    default:

                        // Formats without a name above are reported by their numeric format value
                        // as text.
                        type = scannedCode.Format.ToString();
                        break;
                }

                // The caller reads these two extras from the Ok result, and the activity closes
                // right after.
                intent.PutExtra("BarcodeType", type);
                intent.PutExtra("ScannedData", value);

                SetResult(Result.Ok, intent);
                this.Finish();
            }
        }

        /// <summary>
        /// Decides whether a detected code counts as read. The box is first scaled to screen
        /// pixels; 2D codes must then lie wholly inside the frame, while 1D codes must also cross a
        /// guide line.
        /// </summary>
        private bool checkScannableArea(global::Xamarin.Google.MLKit.Vision.BarCode.Barcode scannedCode, int scannerHeight, int scannerWidth)
        {
            bool result = false;

            // Bounds are taken relative to the frame's parent view, once per frame shape.
            if (this.scannableRect == null)
            {
                //スキャン範囲の矩形サイズを取得（プレビロビューのデバイススクリーンサイズに対する値になる）
                this.scannableRect = new Rect(scannableAreaLayout.Left, scannableAreaLayout.Top, scannableAreaLayout.Right, scannableAreaLayout.Bottom);
            }

            //読み取った結果の矩形サイズを取得(デバイススクリーンサイズとは異なるので後で補正いれる)
            Rect barcodeRect = scannedCode.BoundingBox;

            // For example, a 2280-pixel-high display and a 640-pixel-high analysis frame give
            // 3.5625, so a box top of 200 becomes 712.
            float vScale = (float)displaySize.Y / (float)scannerHeight;
            barcodeRect.Top = (int)(barcodeRect.Top * vScale);
            barcodeRect.Bottom = (int)(barcodeRect.Bottom * vScale);
            // Boxes shorter than 30 screen pixels are extended downward to 30, so a very thin code
            // can still straddle the guide line; the right edge gets the same treatment below.
            if ((barcodeRect.Bottom - barcodeRect.Top) < 30)
            {
                barcodeRect.Bottom = barcodeRect.Top + 30;
            }

            float hScale = (float)displaySize.X / (float)scannerWidth;
            barcodeRect.Left = (int)(barcodeRect.Left * hScale);
            barcodeRect.Right = (int)(barcodeRect.Right * hScale);
            if ((barcodeRect.Right - barcodeRect.Left) < 30)
            {
                barcodeRect.Right = barcodeRect.Left + 30;
            }

            // QR, PDF417 and DataMatrix count as 2D; every other format goes through the line
            // tests.
            if (scannedCode.Format == global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatQrCode ||
                scannedCode.Format == global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatPdf417 ||
                scannedCode.Format == global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatDataMatrix)
            { 
                //２D系はスキャン範囲内にバーコードが全て入っていればOK
                result = scannableRect.Contains(barcodeRect);
            }
            else
            {
                if (scannableRect.Contains(barcodeRect))
                {
                    //１Dが横向き？
                    if (barcodeRect.Width() > barcodeRect.Height())
                    {
                        //１Dコードの横線の位置とスキャン範囲の縦幅の中央が交わっているかをみているように思う

                        float lineHight = scannableRect.Top + horizontalLine.Top + horizontalLine.PivotY;
                        result = barcodeRect.Top <= lineHight && lineHight <= barcodeRect.Bottom;
                    }
                    else if (scannerType != ScannerType.Narrow_2D && scannerType != ScannerType.Square_2D)
                    {
                        float lineWidth = scannableRect.Left + verticalLine.Left + verticalLine.PivotX;
                        result = barcodeRect.Left <= lineWidth && lineWidth <= barcodeRect.Right;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// The surface callbacks are required by ISurfaceHolderCallback and do nothing; the preview
        /// is drawn through the PreviewView's surface provider instead.
        /// </summary>
        public void SurfaceCreated(ISurfaceHolder holder)
        {
        }

        public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
        {
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }

        /// <summary>
        /// ライトセット
        /// </summary>
        /// <param name="switchOn"></param>
        private void setLight(bool switchOn)
        {
            // With no camera bound, the request is dropped; the switch state is applied again once
            // binding succeeds.
            if (_camera != null)
            {
                ICameraInfo cam = _camera.CameraInfo;
                if (cam.HasFlashUnit)
                {
                    if (switchOn)
                    {
                        _camera.CameraControl.EnableTorch(true);
                        return;
                    }
                    _camera.CameraControl.EnableTorch(false);
                    return;
                }
                else
                {
                    // A camera without a flash hides the switch instead of toggling the torch.
                    lightSwitch.Visibility = ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// カメラ起動
        /// </summary>
        private void StartCamera()
        {
            // CameraX hands out the provider asynchronously. Everything below runs in the
            // listener, on the main executor passed at the end.
            var cameraProviderFuture = ProcessCameraProvider.GetInstance(this);
            cameraProviderFuture.AddListener(new Java.Lang.Runnable(() =>
            {
                // The field is set here, so tap-to-focus and the area check only work after this
                // point.
                displaySize = DeviceService.Instance.GetRealDisplaySize(this);

                var cameraProvider = (ProcessCameraProvider)cameraProviderFuture.Get();
                var preview = new Preview.Builder()
                    .SetTargetResolution(new Size(displaySize.X, displaySize.Y))
                    .Build();
                preview.SetSurfaceProvider(viewFinder.SurfaceProvider);

                imageCapture = new ImageCapture.Builder()
                    .SetTargetResolution(new Size(displaySize.X, displaySize.Y))
                    .SetCaptureMode(ImageCapture.CaptureModeMinimizeLatency)
                    .Build();

                // All three use cases ask for the display size only as a target resolution. The
                // area check therefore scales boxes by the frame size it is given rather than by
                // the display size.
                var analysisBuilder = new ImageAnalysis.Builder()
                    .SetTargetResolution(new Size(displaySize.X, displaySize.Y));
                // 解析器はピントの合ったフレームだけを読むので、カメラがピントの合ったと知らせたフレームの時刻を同じ集合へ記録する
                var focusedImagesTimestampPool = new System.Collections.Generic.HashSet<long>();
                // Attaches the recorder as a Camera2 session callback through the interop
                // extender, so each completed capture can report its autofocus state.
                new AndroidX.Camera.Camera2.InterOp.Camera2Interop.Extender(analysisBuilder).SetSessionCaptureCallback(new FocusedFrameRecorder(focusedImagesTimestampPool));
                var imageAnalysis = analysisBuilder.Build();
                // The analyzer shares the timestamp set with the recorder. Only non-null results
                // are forwarded, with the analysed image's height and width.
                imageAnalysis.SetAnalyzer(cameraExecutor, new BarcodeScanning.BarcodeAnalyzer((barcode, image) => { if (barcode != null) HandleScanResult(barcode, image.Height, image.Width); }, focusedImagesTimestampPool)
                {
                    // すべての体系を読む
                    ScannerOptions = new global::Xamarin.Google.MLKit.Vision.BarCode.BarcodeScannerOptions.Builder().SetBarcodeFormats(global::Xamarin.Google.MLKit.Vision.BarCode.Barcode.FormatAllFormats).Build(),
                });

                CameraSelector cameraSelector = null;
                // The back camera is preferred and the front one is the fallback; a device with
                // neither raises an exception.
                if (cameraProvider.HasCamera(CameraSelector.DefaultBackCamera))
                {
                    cameraSelector = CameraSelector.DefaultBackCamera;

                }
                else if (cameraProvider.HasCamera(CameraSelector.DefaultFrontCamera))
                {
                    cameraSelector = CameraSelector.DefaultFrontCamera;
                }
                else
                {
                    throw new Exception("Camera not found");
                }

                try
                {
                    // Releases any use cases bound earlier before binding the three new ones to
                    // this activity's lifecycle.
                    cameraProvider.UnbindAll();
                    _camera = cameraProvider.BindToLifecycle(this, cameraSelector, preview, imageCapture, imageAnalysis);

                    // Applies the switch state, already restored from preferences, now that a
                    // camera exists.
                    setLight(lightSwitch.Checked);

                    //カメラを起動した直後だとオレンジ円が枠の中央によらないのでタイマー実行してフォーカスを合わせる
                    Handler handler2 = new Handler();
                    // Runs on the main thread about 100 ms after binding and sends the same
                    // metering point that a tap on the preview would.
                    handler2.PostDelayed(() =>
                    {
                        SurfaceOrientedMeteringPointFactory factory = new
                        SurfaceOrientedMeteringPointFactory(displaySize.X, displaySize.Y);

                        float centerWidth = scannableAreaLayout.Top + horizontalLine.Top + horizontalLine.PivotY;
                        float centerHeight = scannableAreaLayout.Left + verticalLine.Left + verticalLine.PivotX;
                        MeteringPoint autoFocusPoint = factory.CreatePoint(centerHeight, centerWidth);
                        FocusMeteringAction ame = new FocusMeteringAction.Builder(autoFocusPoint).Build();
                        _camera.CameraControl.StartFocusAndMetering(ame);
                    }, 100);

                }
                catch (Java.Lang.Exception ex)
                {
                    // A failed bind is shown as a short toast, and the activity stays open.
                    Toast.MakeText(this, "Use case binding failed: " + ex.Message, ToastLength.Short).Show();
                }
            }), ContextCompat.GetMainExecutor(this));
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="toClose"></param>
        private void showError(Exception ex, bool toClose = true)
        {
            // Plays the error beep, then shows a dialog that only the OK button dismisses; with
            // toClose true, OK also closes the activity.
            DeviceService.Instance.BeepNG();

            new AlertDialog.Builder(this, Resource.Style.MessageBoxTheme)
                .SetTitle("エラー")
                .SetMessage(MelleLix.ZaikoSuite.Framework.Exceptions.ExceptionUtil.JoinExceptionMessages(ex))
                .SetPositiveButton("OK", (s, a) =>
                {
                    if (toClose)
                    {
                        this.Finish();
                    }
                })
                .SetCancelable(false)
                .Show();
        }

        /// <summary>
        /// 読取設定の初期値セット
        /// </summary>
        private void loadDefaultValues()
        {
            // The light switch has one global key, while the frame shape is stored per scan
            // target. Setting Checked here also triggers setLight, which does nothing before the
            // camera is bound.
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            lightSwitch.Checked = pref.GetBoolean("CameraLightSwitch", false);
            // For NONE or any target not listed below, iType stays 0 and is cast as is.
            int iType = 0;

            switch (this.targetItem)
            {
                case ScannerTargetItem.Login:
                    iType = pref.GetInt("ScannerForLogin", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Keycode:
                    iType = pref.GetInt("ScannerForKeycode", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ArticleCode:
                    iType = pref.GetInt("ScannerForArticleCode", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ArticleName:
                    iType = pref.GetInt("ScannerForArticleName", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Lot1:
                    iType = pref.GetInt("ScannerForLot1", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Lot2:
                    iType = pref.GetInt("ScannerForLot2", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Location:
                    iType = pref.GetInt("ScannerForLocation", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Quantity:
                    iType = pref.GetInt("ScannerForQuantity", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Suppier:
                    iType = pref.GetInt("ScannerForSuppier", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.Customer:
                    iType = pref.GetInt("ScannerForCustomer", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ArrivalIndicationSlipNo:
                    iType = pref.GetInt("ScannerForArrivalIndicationSlipNo", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ArrivalOriginalNo:
                    iType = pref.GetInt("ScannerForArrivalOriginalNo", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ShipmentIndicationSlipNo:
                    iType = pref.GetInt("ScannerForShipmentIndicationSlipNo", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ShipmentOriginalNo:
                    iType = pref.GetInt("ScannerForShipmentOriginalNo", (int)ScannerType.Normal);
                    break;
                case ScannerTargetItem.ShipmentResultSlipNo:
                    iType = pref.GetInt("ScannerForShipmentResultSlipNo", (int)ScannerType.Normal);
                    break;
            }

            try
            {
                this.scannerType = (ScannerType)iType;
            }
            catch
            {
                this.scannerType = ScannerType.Normal;
            }
        }

        /// <summary>
        /// 読取設定の保存
        /// </summary>
        private void saveDefaultValues()
        {
            // This int is the value that loadDefaultValues later casts back to a shape.
            int iType = (int)this.scannerType;

            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();

            // The light setting is committed on its own first, and the target-specific shape
            // follows in the final commit. For NONE or an unlisted target, only the light setting
            // is written.
            edit.PutBoolean("CameraLightSwitch", lightSwitch.Checked).Commit();

            switch (this.targetItem)
            {
                case ScannerTargetItem.Login:
                    edit.PutInt("ScannerForLogin", iType);
                    break;
                case ScannerTargetItem.Keycode:
                    edit.PutInt("ScannerForKeycode", iType);
                    break;
                case ScannerTargetItem.ArticleCode:
                    edit.PutInt("ScannerForArticleCode", iType);
                    break;
                case ScannerTargetItem.ArticleName:
                    edit.PutInt("ScannerForArticleName", iType);
                    break;
                case ScannerTargetItem.Lot1:
                    edit.PutInt("ScannerForLot1", iType);
                    break;
                case ScannerTargetItem.Lot2:
                    edit.PutInt("ScannerForLot2", iType);
                    break;
                case ScannerTargetItem.Location:
                    edit.PutInt("ScannerForLocation", iType);
                    break;
                case ScannerTargetItem.Quantity:
                    edit.PutInt("ScannerForQuantity", iType);
                    break;
                case ScannerTargetItem.Suppier:
                    edit.PutInt("ScannerForSuppier", iType);
                    break;
                case ScannerTargetItem.Customer:
                    edit.PutInt("ScannerForCustomer", iType);
                    break;
                case ScannerTargetItem.ArrivalIndicationSlipNo:
                    edit.PutInt("ScannerForArrivalIndicationSlipNo", iType);
                    break;
                case ScannerTargetItem.ArrivalOriginalNo:
                    edit.PutInt("ScannerForArrivalOriginalNo", iType);
                    break;
                case ScannerTargetItem.ShipmentIndicationSlipNo:
                    edit.PutInt("ScannerForShipmentIndicationSlipNo", iType);
                    break;
                case ScannerTargetItem.ShipmentOriginalNo:
                    edit.PutInt("ScannerForShipmentOriginalNo", iType);
                    break;
                case ScannerTargetItem.ShipmentResultSlipNo:
                    edit.PutInt("ScannerForShipmentResultSlipNo", iType);
                    break;
            }
            edit.Commit();
        }

        /// <summary>
        /// ピントの合ったフレーム(オートフォーカスの状態が合焦)の時刻を、解析器が読む集合へ記録する
        /// </summary>
        private sealed class FocusedFrameRecorder : Android.Hardware.Camera2.CameraCaptureSession.CaptureCallback
        {
            /// <summary>
            /// Shared with the analyzer; holds the sensor timestamps, in nanoseconds, of frames
            /// whose autofocus had settled.
            /// </summary>
            private readonly System.Collections.Generic.ISet<long> pool;

            public FocusedFrameRecorder(System.Collections.Generic.ISet<long> pool)
            {
                this.pool = pool;
            }

            /// <summary>
            /// Called for each completed capture. Only the passive-focused and focus-locked states
            /// count as in focus, so scanning and unfocused states add nothing.
            /// </summary>
            public override void OnCaptureCompleted(Android.Hardware.Camera2.CameraCaptureSession session, Android.Hardware.Camera2.CaptureRequest request, Android.Hardware.Camera2.TotalCaptureResult result)
            {
                var afState = (Android.Hardware.Camera2.ControlAFState)result.Get(Android.Hardware.Camera2.CaptureResult.ControlAfState);
                if (afState == Android.Hardware.Camera2.ControlAFState.PassiveFocused || afState == Android.Hardware.Camera2.ControlAFState.FocusedLocked)
                {
                    // Locks on the set itself, so any reader that locks the same set sees each
                    // addition whole.
                    lock (pool)
                        pool.Add(result.Get(Android.Hardware.Camera2.CaptureResult.SensorTimestamp));
                }
            }
        }
    }
}
