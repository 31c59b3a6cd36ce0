using System.ComponentModel;
using System.Linq;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Presentation.ViewModels;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Shared.Setting;

namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication;

public partial class ProductTagPage : ContentPage, IBasePage
{
    VCHelper vcHelper;
    PlatformService ps;

    CommonViewModel vmodel;
    bool isLoaded;
    PageStatus pageStatus;
    int labelPackageQuantityDefaultIndex;
    int Number;
    List<string> labelLayoutList = new List<string>();
    string keyAndLayoutName = "";
    MelleLix.ZaikoSuite.DataModel.Setting.ProductLabelTemplateSetting labelTemplateSetting = new MelleLix.ZaikoSuite.DataModel.Setting.ProductLabelTemplateSetting();
    string labelPackageQuantityDefaultString = "";
    MelleLix.ZaikoSuite.DataModel.Common.Quantity LabelPackagedQuantityArticle = 0;
    MelleLix.ZaikoSuite.DataModel.Common.Quantity LabelPackagedQuantityLot = 0;
    MelleLix.ZaikoSuite.DataModel.Common.Quantity PackagedQuantity = 0;
    int MaxNumber = 9999;
    string printerMacAddress = "";
    string printerModelName = "";

    public ProductTagPage()
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        Loaded += (_, _) =>
        {
            List<Microsoft.Maui.Controls.Entry> FocusEntryList = new List<Microsoft.Maui.Controls.Entry>(){ ArticleEntry, Lot1Entry, Lot2Entry, PackagedQuantityEntry, NumberEntry };

            //フォーカス入力時に背景色を設定するイベントを登録
            foreach (var entry in FocusEntryList)
            {
                //Entrie上にEnterキーを配置した場合のイベントを登録
                ps.SetCompletedAction(entry, () =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });

                // 背景もGrid上で設定する場合にはコメントにしてUIのBackgroundで設定する
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }

            // 背景もGrid上で設定する場合にはコメントにしてUIのBackgroundで設定する
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(PackagedQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(NumberDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LabelLayoutDisplayLabel, DrawbleType.DarkGrayFrameStyle);

            ps.SetUnfocusableEntry(LabelLayoutDisplayLabel);
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(Lot1DisplayLabel);
            ps.SetUnfocusableEntry(Lot2DisplayLabel);
            ps.SetUnfocusableEntry(PackagedQuantityDisplayLabel);
            ps.SetUnfocusableEntry(NumberDisplayLabel);

            // Loaded fires again each time the page is shown; setup, layout list and checks run
            // only once, and later loads just refresh the article input mode display while in
            // article input.
            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();

                vcHelper.ViewLoaded();

                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                loadDefaultValues();

                try
                {
                    foreach (var labelTemplateSetting in vmodel.SystemSettings.ProductLabelTemplateSettingList)
                    {
                        // Each entry has the form "key:layout", e.g. key assignment 1 and layout
                        // "A" give "1:A", which is compared against keyAndLayoutName.
                        labelLayoutList.Add(labelTemplateSetting.KeyAssignment.ToString() + ":" + labelTemplateSetting.LayoutName);
                    }
                    // A saved layout is used only if it still matches one of the configured
                    // "key:layout" entries; otherwise the first configured template is used, or
                    // the label is left empty when none exist.
                    if (!string.IsNullOrEmpty(keyAndLayoutName) && labelLayoutList.Contains(keyAndLayoutName))
                    {
                        LabelLayoutDisplayLabel.Text = keyAndLayoutName;
                        // If the saved name matches but no setting has an equal KeyAndLayoutName,
                        // FirstOrDefault leaves labelTemplateSetting null.
                        labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList.FirstOrDefault(s => s.KeyAndLayoutName == keyAndLayoutName);
                    }
                    else if(vmodel.SystemSettings.ProductLabelTemplateSettingList.Count > 0)
                    {
                        LabelLayoutDisplayLabel.Text = labelLayoutList[0];
                        labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList[0];
                    }
                    else
                    {
                        LabelLayoutDisplayLabel.Text = "";
                    }

                    // The search setting maps to InputMode 1 when true and 0 when false.
                    vcHelper.articleInputMode = (InputMode)(vmodel.SystemSettings.ArticleCodeInputSearch ? 1 : 0);
                    ArticleInputActivation();
                    vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

                    // These checks come after the layout label and input mode are set, so the page
                    // is in a defined state when the error handler pops it.
                    if (vmodel.SystemSettings.ProductLabelTemplateSettingList.Count == 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_PRODUCTLABEL_TEMPLATE_SETTING.ToString());
                    }

                    if (printerMacAddress == "")
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_PRINTER_SETTING.ToString());
                    }

                    // isLoaded stays false on any failure, so the property-changed handler ignores
                    // keys while the error is shown and the page is popped.
                    isLoaded = true;
                }
                catch (Exception ex)
                {
                    vcHelper.ExceptionHandling(ex, () =>
                    {
                        PopAsync();
                    });
                }
            }
            else if (pageStatus == PageStatus.ArticleInput)
            {
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            }
        };
    }

    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        Application app = Application.Current;
        AppShell appShell = app.MainPage as AppShell;
        // The singleton view model outlives this page and raises events for every screen, so only
        // act when this page is the shell's current page and has finished its first load.
        if (appShell != null && appShell.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case nameof(CommonViewModel.FunctionKey):
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            // Function keys only fire an action whose on-screen button is
                            // currently visible, so a key cannot trigger an action the current
                            // state has hidden.
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                // The handler is called directly with null arguments, so the soft
                                // keyboard is hidden here rather than by the tap itself.
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (LayoutButton.IsVisible)
                            {
                                LayoutButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (SkipButton.IsVisible)
                            {
                                SkipButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case nameof(CommonViewModel.ReceivedKeyData):
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case nameof(CommonViewModel.CompletedKeyData):
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        List<Microsoft.Maui.Controls.Entry> InputEntryList = new List<Microsoft.Maui.Controls.Entry>(){ ArticleEntry, Lot1Entry, Lot2Entry, PackagedQuantityEntry, NumberEntry };

        //TextChanged時にステータスを変更するイベントを登録
        foreach (var entry in InputEntryList)
        {
            entry.TextChanged += ((sender, e) =>
            {
                // Text set by the page's own status updates must not be treated as user typing, or
                // every programmatic change would reset the status.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            });
        }

        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        Lot1ScanImageButton.Clicked += ScanButton_Clicked;
        Lot2ScanImageButton.Clicked += ScanButton_Clicked;
        PackagedQuantityScanImageButton.Clicked += ScanButton_Clicked;
        NumberScanImageButton.Clicked += ScanButton_Clicked;

        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        LayoutButton.Clicked += LayoutButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;

        var inputSwitchTapRecognizer = new TapGestureRecognizer();
        inputSwitchTapRecognizer.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(inputSwitchTapRecognizer);

        var backButtonTapRecognizer = new TapGestureRecognizer();
        backButtonTapRecognizer.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backButtonTapRecognizer);

        var switchButtonTapRecognizer = new TapGestureRecognizer();
        switchButtonTapRecognizer.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchButtonTapRecognizer);

        var layoutButtonTapRecognizer = new TapGestureRecognizer();
        layoutButtonTapRecognizer.Tapped += LayoutButton_Clicked;
        LayoutLabel.GestureRecognizers.Add(layoutButtonTapRecognizer);

        var skipButtonTapRecognizer = new TapGestureRecognizer();
        skipButtonTapRecognizer.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(skipButtonTapRecognizer);

        var headerGestureRecognizer = new TapGestureRecognizer();
        headerGestureRecognizer.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(headerGestureRecognizer);
        // One recognizer serves both the header and detail areas; taps on their background close
        // the keyboard and may act as a scan tap.
        DetailStack.GestureRecognizers.Add(headerGestureRecognizer);
    }

    void background_Tapped(System.Object sender, TappedEventArgs e)
    {
        var cursorTarget = GetCurrentEntry();

        if (cursorTarget != null)
        {
            cursorTarget.HideSoftInputAsync(CancellationToken.None);
        }

        // DetailConfirm and any other status leave these null, so no scan hit test is done.
        Grid focusEntryGrid = null;
        Border ScanButton = null;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                focusEntryGrid = DetailGrid1;
                ScanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                focusEntryGrid = DetailGrid2;
                ScanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                focusEntryGrid = DetailGrid2;
                ScanButton = Lot2ScanButton;
                break;
            case PageStatus.PackagedQuantityInput:
                focusEntryGrid = DetailGrid3;
                ScanButton = PackagedQuantityScanButton;
                break;
            case PageStatus.NumberInput:
                focusEntryGrid = DetailGrid3;
                ScanButton = NumberScanButton;
                break;
            case PageStatus.DetailConfirm:
                break;
        }

        if (focusEntryGrid != null && ScanButton != null)
        {
            // The scan button's bounds are widened by the medium horizontal margin on every side,
            // e.g. a 40x40 button with a margin of 8 becomes a 56x56 target.
            var delta = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The touch point is taken relative to the grid holding the button, matching the
            // coordinate space of ScanButton.Bounds.
            var gridTouchPoint = e.GetPosition(focusEntryGrid);
            Rect? scanButtonRect = null;

            // A hidden scan button gets no hit area, so taps near where it would be do nothing.
            if (ScanButton.IsVisible)
            {
                scanButtonRect = new Rect(ScanButton.Bounds.X - delta, ScanButton.Bounds.Y - delta, ScanButton.Width + delta * 2, ScanButton.Height + delta * 2);
            }

            if (gridTouchPoint.HasValue && scanButtonRect.HasValue)
            {
                if (scanButtonRect.Value.Contains(gridTouchPoint.Value.X, gridTouchPoint.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Each button is paired with its label because both have tap handlers that run the same
    /// action.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        LayoutButton.IsEnabled = isEnabled;
        LayoutLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // Empty input is raised as an error so it goes through the same clear-and-restart path
            // as a failed lookup.
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // Only typed input beeps here; scanned input is left to the scan path.
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                // A failed lookup clears the article display and returns to article input without
                // re-enabling the next event.
                if (!result)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }

                try
                {
                    // When TransitionKeyCodeInput returns true it has taken over the flow, so the
                    // usual post-article step is skipped.
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    // Any error in the follow-up step is treated like a failed lookup: the display
                    // is cleared and article input restarts.
                    result = false;
                    ArticleDispClear();
                    ArticleInputActivation();
                    vcHelper.ExceptionHandling(ex, null);
                }

                // This runs after both success and a handled error, so the next input event is
                // re-enabled either way.
                vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            vcHelper.ExceptionHandling(ex, null);
        }
    }
}
