/*
 * Runs a full-screen camera barcode scanner that draws an aiming frame, filters each detection by
 * position, symbology and repeated reads, and hands the first accepted value to the shared
 * CommonViewModel. On the first Appearing it chooses the symbologies, lays out the frame from the
 * display size, wires the buttons and restores the per-target frame mode and torch state from
 * Preferences. Camera detections arrive in cameraBarcodeReaderView_OnDetected, which writes
 * ScannedData and BarcodeType on the UI thread and then closes the page. Cancel and a successful
 * scan both leave through the private PopAsync, which saves preferences, fires OnPageResult and
 * later releases the camera handler.
 */
using System;
using System.Threading.Tasks;
using BarcodeScanning;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;

namespace MelleLix.ZaikoSuite.Maui.Views.Scanner;

public partial class BarcodeScannerPage : ContentPage
{
    VCHelper vcHelper;
    CommonViewModel vmodel;
    bool isAppered = false;
    bool isLoaded = false;
    /// <summary>
    /// Becomes true only at the end of the first Appearing setup. Cancel and detection ignore input
    /// until then, so detection never reads the frame or scannerType before changeScannerType has
    /// laid them out.
    /// </summary>
    bool isLoadedWait = false;
    ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
    ScannerType scannerType = ScannerType.Default;
    /// <summary>
    /// OnPageResult is invoked by PopAsync whenever the page closes, for a cancel or a scan.
    /// OnScanResultHandler is invoked only after a scan, once ScannedData has been set.
    /// </summary>
    public Action OnPageResult { get; set; } = null!;
    public delegate void ScanResultDelegate();
    public ScanResultDelegate OnScanResultHandler = null!;
    /// <summary>
    /// Set inside the dispatched result callback. Detections already queued before the page closes
    /// then cannot deliver a second value.
    /// </summary>
    bool scanned = false;
    /// <summary>
    /// Padding in layout units. It narrows the default frame width, shortens the header and sets
    /// the width of the left and right marker bars.
    /// </summary>
    private const int margin = 4;
    private double centerX;
    private double centerY;
    private double defaultScannerWidth;
    private double defaultScannerHeight;
    private double defaultScannerTop;
    /// <summary>
    /// code_bak and sameCodeCount keep their values across detection events. They implement the
    /// repeated-read confirmation for linear symbologies. A value of 2 here means the same text
    /// must be accepted in two consecutive checks.
    /// </summary>
    string code_bak = "";
    private const int scanSameCheckTimes = 2;
    int sameCodeCount = 0;

    public BarcodeScannerPage(ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default,bool isAllSymbol = false)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vcHelper = new VCHelper(this);

        this.scannerTargetItem = scannerTargetItem;
        // The permission request is not awaited, so the constructor goes on without waiting for
        // the user's answer.
        BarcodeScanning.Methods.AskForRequiredPermissionAsync();

        // The order inside this block matters. SetUIItems must run before changeScannerType, which
        // reads centerX, centerY and the default sizes. SetEventHandler runs before
        // loadDefaultValues, so restoring TorchSwitch.IsToggled raises Toggled and actually
        // switches the torch. loadDefaultValues runs before changeScannerType, so the restored
        // mode is the one drawn.
        Appearing += (sender, e) =>
        {
            if (!isAppered)
            {
                cameraBarcodeReaderView.BarcodeSymbologies = GetReadingSymbol(isAllSymbol);
                cameraBarcodeReaderView.CameraEnabled = true;
                SetUIItems();
                SetEventHandler();
                loadDefaultValues();
                changeScannerType(scannerType);
                isAppered = true;
                isLoadedWait = true;
            }
        };
        
        Loaded += (sender, e) =>
        {
            if (!isLoaded)
            {
                // The torch check runs 200 ms later on a worker task and then switches back to the
                // main thread, because it changes the visibility of UI elements.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    await Task.Delay(200);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (!cameraBarcodeReaderView.DeviceHasTorch)
                        {
                            TorchLabel.IsVisible = false;
                            TorchSwitch.IsVisible = false;
                        }
                    });
                });
                isLoaded = true;
            }
        };
    }
    
    private void SetUIItems()
    {
        // Worked example with DisplayWidth 400 and DisplayHeight 800: centerX 200, centerY 344,
        // default frame 392 wide and 360 high, top 164. The header is then 160 high, ending just
        // above the frame.
        centerX = vmodel.DisplayWidth/2;
        centerY = vmodel.DisplayHeight*0.43;
        defaultScannerWidth = vmodel.DisplayWidth - margin*2;
        defaultScannerHeight = vmodel.DisplayWidth*0.9;
        defaultScannerTop = centerY - defaultScannerHeight/2;

        ScannerHeaderStackLayout.HeightRequest = (defaultScannerTop - margin);
        
        double footerRatio = vmodel.GetResourceDictionaryStyles("ScannerFooterHeightRatio");
        
        ScannerFooterStackLayout.HeightRequest = vmodel.DisplayHeight * footerRatio;

        // The scan-area button row is placed 20 units below the default frame's bottom edge. In
        // the example above that is y = 164 + 360 + 20 = 544. It does not follow the smaller
        // frames drawn by changeScannerType.
        AbsoluteLayout.SetLayoutBounds(ScanAreaButtonStackLayout,new Microsoft.Maui.Graphics.Rect(0,(defaultScannerTop+defaultScannerHeight+20),1,0.1));
    }
    
    private void SetEventHandler()
    {
        ScanAreaButton.Clicked += ScanAreaButton_Clicked;
        CancelButton.Clicked += CancelButton_Clicked;
        TorchSwitch.Toggled += TorchSwitch_Toggled;
    }

    /// <summary>
    /// Closes the page without a result. The handler returns early until setup has finished, or
    /// while vcHelper reports that the next event is not allowed. Clearing OnScanResultHandler and
    /// vmodel after the pop makes any detection callback still queued skip delivery.
    /// </summary>
    private void CancelButton_Clicked(object? sender, EventArgs e)
    {
        try
        {
            if(!isLoadedWait)
                return;
            // 完了処理中は入力不可
            if (vcHelper is not null)
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            CancelButton.IsEnabled = false;
            PopAsync();
            OnScanResultHandler = null!;
            vmodel = null!;
            vcHelper = null!;

            // 自動ログアウト用タイマー更新
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }
        finally
        {
            _ = Task.Delay(500);
            // Runs on every exit path, including the early returns, so the button is re-enabled in
            // all cases.
            CancelButton.IsEnabled = true;
        }
    }

    /// <summary>
    /// Returning true marks the hardware back press as handled, so the page can only be left
    /// through Cancel or a scan.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }
    /// <summary>
    /// Checks each reported barcode in order and takes the first one that passes every check. Its
    /// box is scaled to page coordinates, and its position in the frame is checked for its shape.
    /// UPC-E, ITF and repeated-read checks follow. The raw or display value is then chosen by
    /// format.
    /// </summary>
    private void cameraBarcodeReaderView_OnDetected(object? sender, OnDetectionFinishedEventArg e)
    {
        if(!isLoadedWait)
            return;
        var results = e.BarcodeResults;
        string returnString = string.Empty;

        string format = string.Empty;
        // The frame rectangle is computed once per event and is shared by every barcode in it.
        var scannerArea = CommonFunc.GetRect(ScannerAreaRectangle);
        foreach (var barcode in results)
        {
            // The scale factors map camera-image pixels to page units. Example: a 1080-pixel-wide
            // image on a 360-wide page gives scaleX 1/3, so a box at left 540 and width 60 becomes
            // left 180 and width 20.
            float scaleY = (float)(PageAbsoluteLayout.Height / barcode.ImageHeight);
            float  scaleX = (float)(PageAbsoluteLayout.Width / barcode.ImageWidth);
            //画像のサイズの補正
            Microsoft.Maui.Graphics.Rect rect = (Microsoft.Maui.Graphics.Rect)barcode.BoundingBox2;
            rect.Left = rect.Left * scaleX;
            rect.Width = rect.Width * scaleX;
            rect.Top = rect.Top * scaleY;
            rect.Height = rect.Height * scaleY;

            // Boxes thinner than 30 units in either direction are widened to 30 from their top or
            // left edge. In the example above, the 20-wide box becomes 30 wide.
            if ((rect.Bottom - rect.Top) < 30) rect.Bottom = rect.Top + 30;
            if ((rect.Right - rect.Left) < 30) rect.Right = rect.Left + 30;

            bool isBarcodeEntered = false;

            // A 2D symbol is accepted as soon as its whole box lies inside the frame. No
            // line-crossing check applies to it.
            if(barcode.BarcodeFormat == BarcodeFormats.QRCode   //QR
                || barcode.BarcodeFormat == BarcodeFormats.Pdf417   //PDF417
                || barcode.BarcodeFormat == BarcodeFormats.DataMatrix //DataMatrix
                )
            {
                isBarcodeEntered = scannerArea.Contains(rect);
            }
            else
            {
                if (scannerArea.Contains(rect))
                {
                    // A linear code must also cross an aiming line. A wide box must span the
                    // horizontal line's centre Y. A box whose height is equal to or greater than
                    // its width falls to the vertical-line test, and that test applies only
                    // outside the Barcode and Barcode_Small modes, where the vertical line is
                    // shown.
                    if (rect.Width > rect.Height)
                    {
                        // 横長バーコード
                        var hLine = CommonFunc.GetRect(HorizontalLine);
                        isBarcodeEntered = (rect.Top <= hLine.Center.Y && hLine.Center.Y <= rect.Bottom);
                    }
                    else if (scannerType != ScannerType.Barcode && scannerType != ScannerType.Barcode_Small)
                    {
                        // 縦長バーコード
                        var vLine = CommonFunc.GetRect(VerticalLine);
                        isBarcodeEntered = rect.Left <= vLine.Center.X && vLine.Center.X <= rect.Right;
                    }
                    else
                    {
                        // 縦長の形状は無効とする
                        isBarcodeEntered = false;
                    }
                }

            }
            //UPC-Eの時、チェックが必要
            if (isBarcodeEntered)
            {
                // A UPC-E value that does not begin with "0" is rejected.
                if ((barcode.BarcodeFormat == BarcodeFormats.Upce)
                && barcode.DisplayValue.StartsWith("0") == false)
                {
                    isBarcodeEntered = false;
                }
            }

            if (isBarcodeEntered)
            {
                // Only these linear formats need the same value on consecutive checks. Trace: read
                // "A" with count 0 stores "A", sets count 1 and rejects. Read "A" again and count
                // becomes 2, which is accepted. Read "B" instead and count drops to 0 and the read
                // is rejected. The next "B" then starts over at count 1, so a new value needs two
                // more matching reads.
                if (barcode.BarcodeFormat == BarcodeFormats.Code39 || barcode.BarcodeFormat == BarcodeFormats.Code128 ||
                    barcode.BarcodeFormat == BarcodeFormats.Ean8 || barcode.BarcodeFormat == BarcodeFormats.Ean13 ||
                    barcode.BarcodeFormat == BarcodeFormats.Upca || barcode.BarcodeFormat == BarcodeFormats.Upce)
                {
                    if (sameCodeCount == 0)
                    {
                        code_bak = barcode.DisplayValue;
                        sameCodeCount++;
                        isBarcodeEntered = false;
                    }
                    else
                    {
                        if (barcode.DisplayValue == code_bak)
                            sameCodeCount++;
                        else
                            sameCodeCount = 0;

                        if (sameCodeCount < scanSameCheckTimes)
                            isBarcodeEntered = false;
                    }
                }
            }

            // ITFのDisplayValueがFF14となっている件の対応
            if (barcode.BarcodeFormat == BarcodeFormats.I2OF5)
            {
                // I2OF5 results are relabelled as Itf before the ITF check. They then go through
                // the check-digit test, and the reported format string becomes "Itf".
                barcode.BarcodeFormat = BarcodeFormats.Itf;
            }

            // ITFの場合、モジュラスチェックを実施する(Maui本体に対応頂くまでの暫定対応)
            if (isBarcodeEntered && barcode.BarcodeFormat == BarcodeFormats.Itf)
            {
                // Only 14- or 16-character ITF values are accepted. For a 14-character value, the
                // first 13 characters go to CommonFunc.GetModulus10Weight3, and its result must
                // equal the 14th character.
                if (barcode.DisplayValue.Length != 14 && barcode.DisplayValue.Length != 16)
                {
                    isBarcodeEntered = false;
                }
                else
                {
                　　 string cdChk = CommonFunc.GetModulus10Weight3(barcode.DisplayValue.Substring(0,barcode.DisplayValue.Length-1));
                   if(barcode.DisplayValue.Substring(barcode.DisplayValue.Length-1) != cdChk)
                       isBarcodeEntered = false;
                }
            }

            if (isBarcodeEntered)
            {
                // "]C1" is the GS1-128 symbology identifier. The raw value is returned only when
                // it starts with that prefix and has content after it. Otherwise the display value
                // is returned.
                if (barcode.BarcodeFormat == BarcodeFormats.Code128) // GS1-128
                {
                    //一部のZD510わBarcodeScanningモジュールの不具合でAIなし時にrawvalueに余計なものが含まれるのでDisplayvalueを使うこととする。
                    if (barcode.RawValue.StartsWith("]C1") && barcode.RawValue.Length > 3) 
                        returnString = barcode.RawValue;
                    else
                        returnString = barcode.DisplayValue;
                }
                else if (barcode.BarcodeFormat == BarcodeFormats.CodaBar)
                {
                    returnString = barcode.RawValue;
                }
                else
                {
                    returnString = barcode.DisplayValue;
                }
                format = barcode.BarcodeFormat.ToString();
                // Only the first accepted barcode in the event is used. Later ones in the same
                // result list are not examined.
                break;
            }
        }

        // An accepted barcode whose value is empty produces no result, and the page stays open.
        if (returnString != "")
        {
            Dispatcher.Dispatch(async () => 
            {
                // The callback runs on the UI thread. The scanned flag and the vmodel null check
                // together make sure at most one result is delivered, even if a Cancel has already
                // closed the page.
                if (!scanned && vmodel is not null)
                {
                    scanned = true;
                    vmodel.BeepOK();
                    // The data is stored before PopAsync and before OnScanResultHandler run, so
                    // both OnPageResult and the result handler can read ScannedData and
                    // BarcodeType.
                    vmodel.ScannedData = returnString;
                    vmodel.BarcodeType = format;
                    PopAsync();
                    OnScanResultHandler?.Invoke();
                    OnScanResultHandler = null!;
                    
                    vmodel = null!;
                    vcHelper = null!;
                }
            });
        }
    }

    /// <summary>
    /// Closes the page only when the application's main page is an AppShell whose current page is
    /// this one. A second call after a cancel or a scan therefore does nothing. The frame mode and
    /// torch state are saved before OnPageResult runs.
    /// </summary>
    private void PopAsync()
    {
        var appa = Microsoft.Maui.Controls.Application.Current;
        if (appa != null)
        {
            AppShell mainPage = appa.MainPage as AppShell;

            if (mainPage != null )
            {
                if (mainPage.CurrentPage == this)
                {
                    // The pop is started without animation and is not awaited. The camera is
                    // disabled straight after it.
                    Navigation.PopAsync(false);
                    cameraBarcodeReaderView.CameraEnabled = false;
                    // PopAsync前にデフォルト値保存
                    saveDefaultValues();

                    OnPageResult?.Invoke();

                    // The camera view's handler is disconnected 500 ms later on the main thread,
                    // followed by a forced garbage collection.
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        await Task.Delay(500);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cameraBarcodeReaderView?.Handler?.DisconnectHandler();
                            GC.Collect();
                        });

                    });

                }
            }
        }
    }

    private void TorchSwitch_Toggled(object? sender, ToggledEventArgs e)
    {
        cameraBarcodeReaderView.TorchOn = TorchSwitch.IsToggled;
    }

    /// <summary>
    /// Each click moves to the next mode: Default to QRcode, QRcode to Barcode, Barcode to
    /// Barcode_Small, and anything else, including Barcode_Small, back to Default.
    /// </summary>
    private void ScanAreaButton_Clicked(object? sender, EventArgs e)
    {
        ScannerType changeType = ScannerType.Default;
        if (scannerType == ScannerType.Default)
        {
            changeType = ScannerType.QRcode;
        }
        else if (scannerType == ScannerType.QRcode)
        {
            changeType = ScannerType.Barcode;
        }
        else if (scannerType == ScannerType.Barcode)
        {
            changeType = ScannerType.Barcode_Small;
        }

        changeScannerType(changeType);
    }
    /// <summary>
    /// Records the mode in scannerType, which detection reads and saveDefaultValues stores, and
    /// redraws the frame around centerX and centerY. Any value not matched here falls to the last
    /// branch and becomes Default. Example with DisplayWidth 400 and DisplayHeight 800 in Barcode
    /// mode: frame 392 × 160 at top 264 and left 4, marker bars 48 high from y 320.
    /// </summary>
    private void changeScannerType(ScannerType type)
    {
        double height;
        double width;
        double lineHight = 0;

        if (type ==  ScannerType.QRcode)
        {
            scannerType = ScannerType.QRcode;
            width = vmodel.DisplayWidth * 0.4;
            height = vmodel.DisplayWidth * 0.4;
            
        }
        else if (type == ScannerType.Barcode)
        {
            scannerType = ScannerType.Barcode;
            width = defaultScannerWidth;
            height = vmodel.DisplayWidth * 0.4;
            lineHight = vmodel.DisplayWidth * 0.12;
        }
        else if (type == ScannerType.Barcode_Small)
        {
            scannerType = ScannerType.Barcode_Small;
            width = vmodel.DisplayWidth * 0.4;
            height = vmodel.DisplayWidth * 0.4;
            lineHight = vmodel.DisplayWidth * 0.12;
        }
        else
        {
            scannerType = ScannerType.Default;
            width = defaultScannerWidth;
            height = defaultScannerHeight;
        }
        double top = centerY - height / 2;
        double left = centerX - width / 2;
        // The margin is subtracted so the right marker bar, which is margin wide, ends on the
        // frame's right edge. In the example above it spans x 392 to 396.
        double right = centerX + width / 2 - margin;
        double linetop = centerY - lineHight / 2;

        AbsoluteLayout.SetLayoutBounds(HorizontalLine, new Microsoft.Maui.Graphics.Rect(left, centerY, width, 2));
        AbsoluteLayout.SetLayoutBounds(ScannerAreaRectangle, new Microsoft.Maui.Graphics.Rect(left, top, width, height));

        // The Barcode modes show only the left and right marker bars and hide the vertical line,
        // matching detection, which rejects tall linear codes in these modes. The other modes draw
        // a 4-unit border and a vertical line down the centre.
        if (type == ScannerType.Barcode || type == ScannerType.Barcode_Small)
        {
            AbsoluteLayout.SetLayoutBounds(ScannerLeftVerticalLine, new Microsoft.Maui.Graphics.Rect(left, linetop, margin, lineHight));
            AbsoluteLayout.SetLayoutBounds(ScannerRightVerticalLine, new Microsoft.Maui.Graphics.Rect(right,linetop,margin,lineHight));
            ScannerAreaRectangle.StrokeThickness = 0;
            ScannerLeftVerticalLine.IsVisible = true;
            ScannerRightVerticalLine.IsVisible = true;
            VerticalLine.IsVisible = false;
        }
        else
        {
            AbsoluteLayout.SetLayoutBounds(VerticalLine, new Microsoft.Maui.Graphics.Rect(centerX, top, 2, height));
            ScannerAreaRectangle.StrokeThickness = 4;
            ScannerLeftVerticalLine.IsVisible = false;
            ScannerRightVerticalLine.IsVisible = false;
            VerticalLine.IsVisible = true;
        }
    }
    
    /// <summary>
    /// Restores the torch switch and the frame mode saved for this scanner target. Targets without
    /// a case here, such as Default, keep 0.
    /// </summary>
    private void loadDefaultValues()
    {
        TorchSwitch.IsToggled = Preferences.Get("ScannerLightSwitch", false);
        int stype = 0;
        // Each key here must match its counterpart in saveDefaultValues exactly, spelling
        // included; otherwise the saved choice is not found and 0 is used.
        switch (scannerTargetItem)
        {
            case ScannerTargetItem.Login:
                stype = Preferences.Get("ScannerForLogin", 0);
                break;
            case ScannerTargetItem.Keycode:
                stype = Preferences.Get("ScannerForKeycode", 0);
                break;
            case ScannerTargetItem.ArticleCode:
                stype = Preferences.Get("ScannerForArticleCode", 0);
                break;
            case ScannerTargetItem.ArticleName:
                stype = Preferences.Get("ScannerForArticleName", 0);
                break;
            case ScannerTargetItem.Lot1:
                stype = Preferences.Get("ScannerForLot1", 0);
                break;
            case ScannerTargetItem.Lot2:
                stype = Preferences.Get("ScannerForLot2", 0);
                break;
            case ScannerTargetItem.Location:
                stype = Preferences.Get("ScannerForLocation", 0);
                break;
            case ScannerTargetItem.Quantity:
                stype = Preferences.Get("ScannerForQuantity", 0);
                break;
            case ScannerTargetItem.Supplier:
                stype = Preferences.Get("ScannerForSuppier", 0);
                break;
            case ScannerTargetItem.SupplierName:
                stype = Preferences.Get("ScannerForSupplierName", 0);
                break;
            case ScannerTargetItem.Customer:
                stype = Preferences.Get("ScannerForCustomer", 0);
                break;
            case ScannerTargetItem.CustomerName:
                stype = Preferences.Get("ScannerForCustomerName", 0);
                break;
            case ScannerTargetItem.Receiver:
                stype = Preferences.Get("ScannerForReceiver", 0);
                break;
            case ScannerTargetItem.ReceiverName:
                stype = Preferences.Get("ScannerForReceiverName", 0);
                break;
            case ScannerTargetItem.ArrivalIndicationSlipNo:
                stype = Preferences.Get("ScannerForArrivalIndicationSlipNo", 0);
                break;
            case ScannerTargetItem.ArrivalOriginalNo:
                stype = Preferences.Get("ScannerForArrivalOriginalNo", 0);
                break;
            case ScannerTargetItem.ArrivalWorkNo:
                stype = Preferences.Get("ScannerForArrivalWorkNo", 0);
                break;
            case ScannerTargetItem.ShipmentIndicationSlipNo:
                stype = Preferences.Get("ScannerForShipmentIndicationSlipNo", 0);
                break;
            case ScannerTargetItem.ShipmentOriginalNo:
                stype = Preferences.Get("ScannerForShipmentOriginalNo", 0);
                break;
            case ScannerTargetItem.ShipmentResultSlipNo:
                stype = Preferences.Get("ScannerForShipmentResultSlipNo", 0);
                break;
            case ScannerTargetItem.ShipmentWorkNo:
                stype = Preferences.Get("ScannerForShipmentWorkNo", 0);
                break;
            case ScannerTargetItem.Outline:
                stype = Preferences.Get("ScannerForOutline", 0);
                break;
            case ScannerTargetItem.BarcodeReading:
                stype = Preferences.Get("ScannerForBarcodeReading", 0);
                break;
        }
        try
        {
            // A stored number outside the ScannerType members is still assigned here.
            // changeScannerType later maps it to Default.
            scannerType = (ScannerType)stype;
        }
        catch
        {
            scannerType = ScannerType.Default;
        }
    }

    /// <summary>
    /// Stores the current torch state and the frame mode under the key for this scanner target. It
    /// is called from PopAsync, so the mode is saved on both cancel and scan.
    /// </summary>
    private void saveDefaultValues()
    {
        int stype = (int)scannerType;
        Preferences.Set("ScannerLightSwitch", TorchSwitch.IsToggled);
        switch (scannerTargetItem)
        {
            case ScannerTargetItem.Login:
                Preferences.Set("ScannerForLogin", stype);
                break;
            case ScannerTargetItem.Keycode:
                Preferences.Set("ScannerForKeycode", stype);
                break;
            case ScannerTargetItem.ArticleCode:
                Preferences.Set("ScannerForArticleCode", stype);
                break;
            case ScannerTargetItem.ArticleName:
                Preferences.Set("ScannerForArticleName", stype);
                break;
            case ScannerTargetItem.Lot1:
                Preferences.Set("ScannerForLot1", stype);
                break;
            case ScannerTargetItem.Lot2:
                Preferences.Set("ScannerForLot2", stype);
                break;
            case ScannerTargetItem.Location:
                Preferences.Set("ScannerForLocation", stype);
                break;
            case ScannerTargetItem.Quantity:
                Preferences.Set("ScannerForQuantity", stype);
                break;
            case ScannerTargetItem.Supplier:
                Preferences.Set("ScannerForSuppier", stype);
                break;
            case ScannerTargetItem.SupplierName:
                Preferences.Set("ScannerForSupplierName", stype);
                break;
            case ScannerTargetItem.Customer:
                Preferences.Set("ScannerForCustomer", stype);
                break;
            case ScannerTargetItem.CustomerName:
                Preferences.Set("ScannerForCustomerName", stype);
                break;
            case ScannerTargetItem.Receiver:
                Preferences.Set("ScannerForReceiver", stype);
                break;
            case ScannerTargetItem.ReceiverName:
                Preferences.Set("ScannerForReceiverName", stype);
                break;
            case ScannerTargetItem.ArrivalIndicationSlipNo:
                Preferences.Set("ScannerForArrivalIndicationSlipNo", stype);
                break;
            case ScannerTargetItem.ArrivalOriginalNo:
                Preferences.Set("ScannerForArrivalOriginalNo", stype);
                break;
            case ScannerTargetItem.ArrivalWorkNo:
                Preferences.Set("ScannerForArrivalWorkNo", stype);
                break;
            case ScannerTargetItem.ShipmentIndicationSlipNo:
                Preferences.Set("ScannerForShipmentIndicationSlipNo", stype);
                break;
            case ScannerTargetItem.ShipmentOriginalNo:
                Preferences.Set("ScannerForShipmentOriginalNo", stype);
                break;
            case ScannerTargetItem.ShipmentResultSlipNo:
                Preferences.Set("ScannerForShipmentResultSlipNo", stype);
                break;
            case ScannerTargetItem.ShipmentWorkNo:
                Preferences.Set("ScannerForShipmentWorkNo", stype);
                break;
            case ScannerTargetItem.Outline:
                Preferences.Set("ScannerForOutline", stype);
                break;
            case ScannerTargetItem.BarcodeReading:
                Preferences.Set("ScannerForBarcodeReading", stype);
                break;
        }
    }

    /// <summary>
    /// With isAllSymbol, a fixed broad set of formats is returned. Otherwise each SystemSettings
    /// flag adds its formats: QR adds QRCode and MicroQR, JAN adds Ean13 and Ean8, and ITF adds Itf
    /// and I2OF5.
    /// </summary>
    BarcodeFormats GetReadingSymbol(bool isAllSymbol = false)
    {
        BarcodeFormats result = 0;
        if (isAllSymbol)
        {
            result = BarcodeFormats.Code128 | BarcodeFormats.Code39 | BarcodeFormats.Code93 | BarcodeFormats.CodaBar
                   | BarcodeFormats.Ean13 | BarcodeFormats.Ean8 | BarcodeFormats.Itf | BarcodeFormats.QRCode
                   | BarcodeFormats.Upca | BarcodeFormats.Upce | BarcodeFormats.Pdf417 | BarcodeFormats.MicroQR
                   | BarcodeFormats.I2OF5;
        }
        else
        {
            if (vmodel.SystemSettings is null)
            {
                result = BarcodeFormats.Code128 | BarcodeFormats.QRCode | BarcodeFormats.MicroQR;    //CODE128 + QR
            }
            else
            {
                if (vmodel.SystemSettings.ReadingSymbolQR) 
                {
                    result |= BarcodeFormats.QRCode;
                    result |= BarcodeFormats.MicroQR;
                }

                if (vmodel.SystemSettings.ReadingSymbolCODE128) 
                {
                    result |= BarcodeFormats.Code128;
                }

                if (vmodel.SystemSettings.ReadingSymbolJAN) 
                {
                    result |= BarcodeFormats.Ean13;
                    result |= BarcodeFormats.Ean8;

                }

                if (vmodel.SystemSettings.ReadingSymbolITF)
                {
                    result |= BarcodeFormats.Itf;
                    result |= BarcodeFormats.I2OF5;
                }

                if (vmodel.SystemSettings.ReadingSymbolUPCA) 
                {
                    result |= BarcodeFormats.Upca;  
                }

                if (vmodel.SystemSettings.ReadingSymbolUPCE) 
                {
                    result |= BarcodeFormats.Upce;
                }

                if (vmodel.SystemSettings.ReadingSymbolCODE39) 
                {
                    result |= BarcodeFormats.Code39;
                }

                if (vmodel.SystemSettings.ReadingSymbolCODE93) 
                {
                    result |= BarcodeFormats.Code93;
                }
                if (vmodel.SystemSettings.ReadingSymbolCodabar) 
                {
                    result |= BarcodeFormats.CodaBar;
                }

                // When settings are missing or no flag is set, the reader falls back to Code128
                // with QR and MicroQR, so it never receives an empty set.
                if (result==0) 
                {
                    result = BarcodeFormats.Code128 | BarcodeFormats.QRCode | BarcodeFormats.MicroQR;
                }
            }
        }

        return result;
    }
}
