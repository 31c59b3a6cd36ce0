/*
 * Lets the user choose one of the device's paired Bluetooth printers and stores its name and MAC
 * address in Preferences. On the first Loaded event the page reads the saved pair, shows it, and
 * fetches the paired list from the platform service; an empty list throws, and the handler then
 * closes the page. Tapping the editor or the change button opens an action sheet with "なし"
 * followed by each printer, and the choice is held as a pending name and address. Confirm writes
 * the pending pair, shows it for 1.5 seconds and closes; Back closes without saving. F1 and F4
 * from the shared view model trigger Back and Confirm while this page is the current shell page.
 */
using static MelleLix.ZaikoSuite.Maui.Common.CommonInfo;
using System.ComponentModel;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class PrinterSettingPage : ContentPage, IBasePage

{
    /// <summary>
    /// Invoked by PopAsync after the page asks to be popped, on both the Back and the Confirm path.
    /// </summary>
    public Action OnPageResult { get; set; }
    private VCHelper vcHelper;
    private Platforms.PartialMethods.PlatformService ps;
    private CommonViewModel vmodel;
    /// <summary>
    /// Stays false until initialization succeeds, so key events are ignored until then and a
    /// repeated Loaded event does not initialize a second time.
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// printerName and printerMacAddress hold the saved pair; an empty string means no printer is
    /// set.
    /// </summary>
    private string printerName = "";
    private string changedPrinterName = "";
    /// <summary>
    /// The changed pair holds the pending choice, and saveDefaultValues writes it on Confirm.
    /// </summary>
    private string printerMacAddress = "";
    private string changedPrinterMacAddress = "";
    /// <summary>
    /// The action sheet lists these printers in this order, one position after "なし".
    /// </summary>
    private List<ParingPrinterInfo> pairedPrinterList = new List<ParingPrinterInfo>();
//===================================================CONSTRUCTOR==========================================================   
    public PrinterSettingPage()
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // The view model is a shared instance, so the handler is removed again in PopAsync.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        //■２重表示防止処理
        Loaded += (_, _) =>
        {
            ps.SetDrawble(SettingPrinterDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(PrinterEditor, DrawbleType.EntryFrameStyle);
            ps.SetUnfocusableEntry(SettingPrinterDisplayLabel);
            ps.SetUnfocusableEntry(PrinterEditor);
            // The styling above runs on every Loaded event; the steps below run only until one
            // attempt succeeds.
            if (isLoaded) return;
            try
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                // Throws when no printer is paired; isLoaded then stays false and the handler pops
                // the page.
                InitActivation();
                isLoaded = true;
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex, () => { Navigation.PopAsync(false); });
            }
        };
    }
//=======================================================================================================================
    /// <summary>
    /// キー押下時のイベントハンドル
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        Application? app = Application.Current;
        // If the main page is not an AppShell, or this page is not current, the event is ignored.
        AppShell? appShell = app.MainPage as AppShell;
        if (appShell != null)
        {
            if (appShell.CurrentPage == this)
            {
                if (!isLoaded) return;
                switch (e.PropertyName)
                {
                    case "FunctionKey":
                        string keyString = vmodel.FunctionKey;
                        switch (keyString)
                        {
                            case "F1":
                                // Back is visible from the start, so F1 behaves like a tap on it,
                                // with null sender and args.
                                if (BackButton.IsVisible)
                                {
                                    BackButton_Clicked(null, null); // backボタンイベント発行
                                }
                                break;
                            case "F4":
                                // F4 acts only once Printer_Selected has made Confirm visible.
                                if (ConfirmButton.IsVisible)
                                {
                                    ConfirmButton_Clicked(null, null); // confirmボタンイベント発行
                                }
                                break;
                        }
                        break;
                    case "ReceivedKeyData":
                        // Any other key data is passed to the helper's key handling.
                        vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                        break;
                }
            }
        }
    }

    public InputView? GetCurrentEntry() // キー入力されたバーコードをEntryに表示するのに必要
    {
        // The printer editor is the only entry on this page that receives key input.
        InputView currentEntry = PrinterEditor;
        return currentEntry;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem target = ScannerTargetItem.Default;
        return target;
    }

    //オーバーライドして、「戻る」ボタンを無効化
    protected override bool OnBackButtonPressed() => true;


    /// <summary>
    /// 共通パーツの設定
    /// </summary>
    private void SetUIItems()
    {
        // This runs before InitActivation loads the saved values, so printerName is still empty
        // here and the label first shows "なし" until InitActivation sets it.
        TitleLabel.Text = "プリンター設定";

        //項目初期表示
        if (printerName != "")
        {
            // The name and MAC address are shown on two lines joined by CRLF, the same format the
            // action sheet uses.
            SettingPrinterDisplayLabel.Text = $"{printerName}\r\n{printerMacAddress}";
        }
        else
        {
            SettingPrinterDisplayLabel.Text = "なし";
        }
        PrinterEditor.Placeholder = "プリンターを選択";
        RemarkLabel.Text = $"現品票発行時に使用するプリンターを設定します。\r\nプリンターがリストに表示されない場合は、Bluetoothでプリンターとのペアリングを行ってください。";

        //フッターボタン文字色変更
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);
    }

    /// <summary>
    /// 共通パーツ以外のイベントハンドラを設定
    /// </summary>
    private void SetEventHandler()
    {

        // Tapping either the image button or the editor opens the same printer list.
        PrinterChangeImageButton.Clicked += PrinterChangeButton_Clicked;
        var spinnerClicked = new TapGestureRecognizer();
        spinnerClicked.Tapped += Printer_ShowList;
        PrinterEditor.GestureRecognizers.Add(spinnerClicked);
        BackButton.Clicked += BackButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;
        // The footer labels are tappable too and call the same handlers as their buttons.
        var BackLabelClicked = new TapGestureRecognizer();
        BackLabelClicked.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(BackLabelClicked);
        var ConfirmLabelClicked = new TapGestureRecognizer();
        ConfirmLabelClicked.Tapped += ConfirmButton_Clicked;
        ConfirmLabel.GestureRecognizers.Add(ConfirmLabelClicked);
    }

    /// <summary>
    /// Confirm is disabled during the delayed close so it cannot be triggered twice.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        ConfirmButton.IsEnabled = isEnabled;
        ConfirmLabel.IsEnabled = isEnabled;
    }

    private void PrinterChangeButton_Clicked(object? sender, EventArgs e)
    {
        Printer_ShowList(sender, e);
    }

    /// <summary>
    /// 共通処理 
    /// </summary>
    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }
    private void ConfirmButton_Clicked(object? sender, EventArgs e)
    {
        PageStatusUpdate("EL_Register");
    }

    /// <summary>
    /// ハンディスキャナ使用時のみ使用されるメソッド
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object? sender, EventArgs e)
    {
        vcHelper.ShowScannerPage(false);
    }


    //=================================クラス固有の処理=================================
    /// <summary>
    /// 「完了ボタン」「戻るボタン」押下時の処理
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // This flag stays set only while the method itself runs; the finally block clears it.
            vcHelper.isPageStatusUpdate = true;
            if (element is "EL_Register" or "EL_Back")
            {
                // If the helper refuses the next event, nothing happens, but the finally block
                // still runs.
                if (!vcHelper.IsEnabledNextEvent(false)) return;
            }
            switch (element)
            {
                case "EL_Register":
                    // The Register work is queued, so the finally block runs before the save and
                    // the 1.5 second delay finish.
                    Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            TransitionButtonEnabled(false);
                            vmodel.BeepRegister();
                            // If "なし" was chosen, this writes empty strings, which clears the
                            // stored printer.
                            saveDefaultValues();

                            //項目初期表示
                            if (changedPrinterName != "")
                            {
                                SettingPrinterDisplayLabel.Text = $"{changedPrinterName}\r\n{changedPrinterMacAddress}";
                            }
                            else
                            {
                                SettingPrinterDisplayLabel.Text = "なし";
                            }
                            PrinterEditor.Text = " ";
                            // Leaves the updated label on screen for 1.5 seconds before the page
                            // closes.
                            await Task.Delay(1500);

                            PopAsync();
                            TransitionButtonEnabled(true);
                        });
                    });
                    break;
                case "EL_Back":
                    // Back never saves, so any pending choice is dropped.
                    PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// ページ初期化処理。
    /// </summary>
    private void InitActivation()
    {
        loadDefaultValues();
        if (printerName != "")
        {
            SettingPrinterDisplayLabel.Text = $"{printerName}\r\n{printerMacAddress}";
        }
        else
        {
            SettingPrinterDisplayLabel.Text = "なし";
        }
        // The list is read once here; printers paired later appear only after the page is opened
        // again.
        pairedPrinterList = ps.GetPrinterList();
        if (pairedPrinterList.Count == 0)
        {
            throw new Exception("ペアリングされたプリンターがありません。Bluetoothでプリンターとのペアリングを行ってください。");
        }
    }

    private async void Printer_ShowList(object? sender, EventArgs e)
    {
        List<string> list = new List<string>();
        // Entry 0 is "なし", and printer i of pairedPrinterList appears at entry i+1.
        list.Add("なし");
        pairedPrinterList.ForEach(p => list.Add($"{p.Name}\r\n{p.MacAddress}"));
        string[] arraylist = list.ToArray();
        // The result is "キャンセル" when cancel is tapped and can be null if the sheet is dismissed.
        string selected = await this.DisplayActionSheet("プリンターを選択", "キャンセル", null, arraylist);
        if (selected != null && selected != "キャンセル")
        {
            // An exact match is required, so result is the selected text itself.
            string result = arraylist.FirstOrDefault(w => w.ToString() == selected);
            PrinterEditor.Text = result;
            Thread.Sleep(400);
            _ = Task.Run(async () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // IndexOf returns the first match. For example, with ["なし", "A\r\nX",
                    // "B\r\nY"], choosing "B\r\nY" gives 2, and Printer_Selected reads
                    // pairedPrinterList[1].
                    int selectedValue = Array.IndexOf(arraylist, selected);
                    Printer_Selected(selectedValue);
                });
            });
        }
    }

    private void Printer_Selected(int printerIndex)
    {
        try
        {
            if (printerIndex == 0) // なしがindex０
            {
                PrinterEditor.Text = "なし";
                changedPrinterName = "";
                changedPrinterMacAddress = "";
            }
            else
            {
                // The shift undoes the "なし" offset: sheet entry 1 becomes list index 0.
                int index = printerIndex - 1;
                PrinterEditor.Text = $"{pairedPrinterList[index].Name}\r\n{pairedPrinterList[index].MacAddress}";
                changedPrinterName = pairedPrinterList[index].Name;
                changedPrinterMacAddress = pairedPrinterList[index].MacAddress;
            }
            // The confirm button and label start hidden in XAML and appear only when the chosen
            // name or address differs from the saved one. They are never hidden again, so picking
            // a different printer and then switching back to the saved one leaves them visible.
            if (printerName != changedPrinterName || printerMacAddress != changedPrinterMacAddress)
            {
                ConfirmButton.IsVisible = true;
                ConfirmLabel.IsVisible = true;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }


    /// <summary>
    /// ページを閉じる
    /// </summary>
    private void PopAsync()
    {
        // Unsubscribing first keeps key events from the shared view model away from a page that is
        // closing.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        // The pop is not awaited, so OnPageResult runs right after the pop is requested.
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

    /// <summary>
    /// 前回保存時のプリンター名、Macアドレスを取得
    /// </summary>
    private void loadDefaultValues()
    {
        // A missing key yields "", which the page treats as no printer set.
        printerName = Preferences.Get("PrinterName", "");
        printerMacAddress = Preferences.Get("PrinterMacAddress", "");
    }
    /// <summary>
    /// プリンター名、Macアドレスを保存
    /// </summary>
    private void saveDefaultValues()
    {
        // Name and address are always written together, so the stored pair stays consistent.
        Preferences.Set("PrinterName", changedPrinterName);
        Preferences.Set("PrinterMacAddress", changedPrinterMacAddress);
    }
}
