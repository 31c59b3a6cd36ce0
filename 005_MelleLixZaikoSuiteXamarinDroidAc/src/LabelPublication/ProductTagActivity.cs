/*
 * Runs a step-by-step Android screen that collects an article, up to two lots, a per-label packed
 * quantity and a copy count, then prints product labels on a Bluetooth printer. The private
 * activityStatus field acts as a state machine: each *Activation method sets it and calls
 * EnableControls to redraw the controls. ActivityStatusUpdate then routes every event string (text
 * change, input completion, scan, footer button) to the *Operation method for the current step.
 * Lot and packed-quantity steps are used only when labelLayoutType is 1. RegistHT builds a
 * ProductTag from resultDetail, sends a paper-setting job and then a label job, and resets the
 * screen when printing succeeds.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Content;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Setting;

using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using BluetoothClient = MelleLix.ZaikoSuite.Maui.Platforms.BluetoothClient;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

using Android.Graphics;
using Android.Views;
using AndroidX.AppCompat.App;
using Android.Graphics.Drawables;
using Android;
using AndroidX.Core.Content;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.LabelPublication
{
    /// <summary>
    /// Locked to portrait, and AdjustPan makes the window pan to keep the focused edit visible
    /// above the soft keyboard instead of resizing the layout.
    /// </summary>
    [Activity(Label = "",
        Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]

	public class ProductTagActivity : AbstractActivity
	{
        /// <summary>
        /// Only the value 1 is ever tested: 1 turns on the lot grid, the packed-quantity row and
        /// the QR print command, and any other value means barcode-only. ActivityInit stores
        /// whatever GetProductTagLayoutType returns, while LabelLayout_Selected collapses every
        /// non-1 result to 0.
        /// </summary>
        private int labelLayoutType;
        /// <summary>
        /// Current step of the input flow. It is written only by the *Activation methods, and both
        /// ActivityStatusUpdate and the footer handlers branch on it. Before ActivityInit runs it
        /// holds the enum's first member, ArticleInput.
        /// </summary>
        private ActivityStatus activityStatus;
        private string labelLayoutName = "";
        /// <summary>
        /// Index chosen in the packed-quantity default dialog and persisted in shared preferences.
        /// 0 gives an empty field and quantity 0, 1 gives a fixed 1, and any other value (the
        /// dialog offers 2) takes the article master's PackagedQuantity.
        /// </summary>
        private int labelPackageQuantityDefaultIndex;
        /// <summary>
        /// Text form of the packed-quantity default for the current article. NumberInputOperation
        /// restores it into the packed-quantity edit on back, and it is kept in saved instance
        /// state.
        /// </summary>
        private string labelPackageQuantityDefaultString = "";
        /// <summary>
        /// Read from preferences. It is passed to the QR print command, and together with
        /// labelLayoutType == 1 it decides whether PrintPackagedQuantityMessageLabel is shown.
        /// </summary>
        private bool printPackageQuantityOnQRLabel;
        /// <summary>
        /// Quantity that came with the article barcode, moved here out of resultDetail.Quantity
        /// after article input. The number step's toggle offers it as an alternative to the master
        /// quantity.
        /// </summary>
        private Quantity LabelPackagedQuantityArticle = 0;
        /// <summary>
        /// Quantity that came with a GS1 lot 1 scan. When it is non-zero it takes priority over
        /// LabelPackagedQuantityArticle. Lot1InputActivation and ArticleDispClear reset it to 0.
        /// </summary>
        private Quantity LabelPackagedQuantityLot = 0;
        /// <summary>
        /// Packed quantity that is actually printed: RegistHT copies it onto the tag's article. It
        /// is set by the default rules, by manual entry, and by the number-step toggle.
        /// </summary>
        private Quantity PackagedQuantity = 0;
        /// <summary>
        /// Inclusive upper limit of the copy count checked in NumberInputProcess; the lower limit
        /// is 1.
        /// </summary>
        private int MaxNumber = 9999;
        /// <summary>
        /// Validated copy count that RegistHT puts into ProductTag.Number. It is set only after
        /// NumberInputProcess accepts a value, or when a saved DetailConfirm state is restored.
        /// </summary>
        private int Number = 0;
        /// <summary>
        /// Bluetooth address of the label printer, loaded from preferences. ActivityInit throws
        /// when it is empty, and productLabel resolves the remote device from it for each print
        /// job.
        /// </summary>
        private string printerMacAddress = "";
        /// <summary>
        /// Printer name from preferences. productLabel only checks it for two model substrings to
        /// choose the paper-setting command.
        /// </summary>
        private string printerName = "";
        /// <summary>
        /// Layout names last shown in the layout dialog. LabelLayout_Selected indexes this list
        /// with the dialog's e.Which, so it must be the same list that built the dialog items.
        /// </summary>
        private List<string> LayoutList = new List<string>();

        // 画面アイテム
        private TextView TitleLabel;
        private ScrollView HeaderScrollView;
        private TextView LabelLayoutTextLabel;
        private TextView PrintPackagedQuantityMessageLabel;
        //
        private TextView ArticleTitleLabel;
        /// <summary>
        /// Each input has an Edit for typing and a DispLabel for read-only display. EnableControls
        /// shows the Edit only while its step is active, and on every step change it copies the
        /// Edit text into the label.
        /// </summary>
        private Android.Widget.EditText ArticleEdit;
        private MultilineTextView ArticleDispLabel;
        private TextView ArticleInputModeLabel;
        /// <summary>
        /// Shown instead of ArticleCodeLabel while entering an article when article-code display is
        /// turned off. SetControls and EnableControls switch the two between them.
        /// </summary>
        private TextView ArticleInputModeDammyLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private ImageView ArticleImage;
        //
        private AndroidX.GridLayout.Widget.GridLayout LotGridLayout;
        private TextView Lot1SpaceLabel;
        private TextView Lot1TitleLabel;
        private Android.Widget.EditText Lot1Edit;
        private MultilineTextView Lot1DispLabel;
        private TextView Lot2SpaceLabel;
        private TextView Lot2TitleLabel;
        private Android.Widget.EditText Lot2Edit;
        private MultilineTextView Lot2DispLabel;
        //
        private TextView PackagedQuantityTitleLabel;
        private Android.Widget.EditText PackagedQuantityEdit;
        private TextView PackagedQuantityDispLabel;
        //
        private TextView NumberTitleLabel;
        private Android.Widget.EditText NumberEdit;
        private TextView NumberDispLabel;
        //
        private ImageButton ArticleScanButton;
        private ImageButton Lot1ScanButton;
        private ImageButton Lot2ScanButton;
        private ImageButton PackagedQuantityScanButton;
        private ImageButton NumberScanButton;
        //
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView LayoutImageView;
        private TextView LayoutTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;


        /// <summary>
        /// Handles results from the article selection screen and the stock detail screen. In both
        /// cases it fills resultDetail and the edits, then moves focus to the next step.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // The base result handling has already run. If system settings are not loaded,
                // nothing below runs, because every branch reads helper.SystemSettings.
                if (helper.SystemSettings == null)
                {
                    return;
                }

                // A request code that is not one of the two handled members falls through the
                // switch and is ignored.
                RequestCode requestCodeResult = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (requestCodeResult)
                {
                    case RequestCode.ArticleSelect:
                        // The Ok check comes first, so a cancelled selection with null data never
                        // reaches HasExtra.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // SetArticleSelectFix receives the selected key code. DispArticle then
                            // reads resultDetail.Article.Barcode, so the article must be set by
                            // this point.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            DispArticle();
                            // With picture display on and an image URL available, the name label
                            // grows to four lines beside the image. Otherwise the image is cleared
                            // and only the name is written. The same block appears in
                            // ArticleInputProcess and LoadInstanceState.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string articleUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && articleUrl != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);

                                    ArticleImage.Visibility = ViewStates.Visible;
                                   SetArticleImage(ArticleImage, articleUrl);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();
                                }

                                // Re-applies the packed-quantity default for the new article. For
                                // example, with index 2 and a master PackagedQuantity of 12, both
                                // the edit and the display show "12" and PackagedQuantity becomes
                                // 12. If the master value is 0, the fields stay empty and
                                // PackagedQuantity is 0.
                                if (labelLayoutType == 1)
                                {
                                    if (labelPackageQuantityDefaultIndex == 0)
                                    {
                                        labelPackageQuantityDefaultString = "";
                                        PackagedQuantity = 0;
                                    }
                                    else if (labelPackageQuantityDefaultIndex == 1)
                                    {
                                        labelPackageQuantityDefaultString = "1";
                                        PackagedQuantity = 1;
                                    }
                                    else
                                    {
                                        labelPackageQuantityDefaultString = resultDetail.Article.PackagedQuantity != 0 ? resultDetail.Article.PackagedQuantity.ToString() : "";
                                        PackagedQuantity = resultDetail.Article.PackagedQuantity;
                                    }
                                    PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = labelPackageQuantityDefaultString;
                                }
                            }

                            // Chooses the next step. QR or GS1 article input already carries the
                            // lots, so they are copied and the count step follows. Otherwise a lot
                            // step is entered only when that lot is in use and
                            // LotArrivalDateAutoInput returns false for it; if not, the chain
                            // falls through to lot 2 and then to the count.
                            if (labelLayoutType == 1)
                            {
                                if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                                {
                                    Lot1Edit.Text = resultDetail.Lot;
                                    Lot2Edit.Text = resultDetail.Lot2;
                                    // Unlike ArticleInputProcess, this path switches to the count
                                    // step through the delayed variant, which posts
                                    // NumberInputActivation to the UI thread after 100 ms.
                                    NumberInputActivationDelay();
                                }
                                else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(1, Lot1Edit))
                                {
                                    Lot1InputActivation();
                                }
                                else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                                {
                                    Lot2InputActivation();
                                }
                                else
                                {
                                    NumberInputActivationDelay();
                                }
                            }
                            else
                            {
                                NumberInputActivationDelay();
                            }

                            // Clears the shared DataStore list entry once the selection has been
                            // used.
                            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = null;

                            if (articleInputMode == CommonInfo.InputMode.JANITF)
                            {
                                // 標準↔コード 入力切替で再びこの画面が呼ばれる事への対応
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Standard;
                            }
                        }
                        break;
                    case RequestCode.StockBrowse:
                        // The stock detail screen returns its choice through the shared DataStore,
                        // not the intent. A missing entry or one of another type becomes null
                        // through "as", and is ignored.
                        MelleLix.ZaikoSuite.DataModel.Stock.Stock stock = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;

                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            // Only lots that are in use are copied, into both the edit and
                            // resultDetail. A lot that is not in use keeps its previous value.
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1Edit.Text = resultDetail.Lot = stock.Lot;
                            }

                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = stock.Lot2;
                            }

                            // Without a hardware keyboard, an extra 100 ms wait comes before the
                            // delayed call, which adds its own 100 ms. The count step is therefore
                            // entered about 200 ms after the result arrives, compared with about
                            // 100 ms otherwise.
                            if (DeviceHasHardwareKeyboard)
                            {
                                NumberInputActivationDelay();
                            }
                            else
                            {
                                Android.OS.Handler handler = new Android.OS.Handler();
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        NumberInputActivationDelay();
                                    });
                                });
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Loads the saved printer and layout choices, shows the layout name, derives the layout
        /// type and starts in the article step with a new resultDetail. The missing-printer check
        /// runs last, so the screen is already set up when it throws.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            loadDefaultValues();

            if (labelLayoutName != "")
            {
                LabelLayoutTextLabel.Text = labelLayoutName;
            }
            else
            {
                // Used when no layout has been saved yet. Because labelLayoutType is derived from
                // the label text on the next line, this fallback name also decides the initial
                // layout type.
                LabelLayoutTextLabel.Text = "バーコード現品票 55x40mm";
            }

            labelLayoutType = Xamarin.Common.CommonFunc.GetProductTagLayoutType(LabelLayoutTextLabel.Text);
            PrintPackagedQuantityMessageLabel.Visibility = getVisibility(labelLayoutType == 1 && printPackageQuantityOnQRLabel, false);

            // Long article names are cut with an ellipsis at two lines. The image display paths
            // widen this to four lines, and ArticleInputActivation sets it back to two.
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleImage.Visibility = ViewStates.Gone;

            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Standard;

            // This runs before resultDetail is created on the next line. That works because
            // EnableControls reads resultDetail only in the NumberInput state.
            ArticleInputActivation();

            resultDetail = new ResultSlipDetail();

            if (printerMacAddress == "")
            {
                throw new Exception("プリンターが設定されていません。設定メニューでプリンターの設定を行って下さい。");
            }
        }


        /// <summary>
        /// Inflates the product_tag layout and binds every view field. Visibility, event handlers
        /// and footer colours all depend on these fields, so the lookups must come first.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.product_tag);

            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            TitleLabel = FindViewById<TextView>(Resource.Id.TitleLabel);
            LabelLayoutTextLabel = FindViewById<TextView>(Resource.Id.LabelLayoutTextLabel);
            PrintPackagedQuantityMessageLabel = FindViewById<TextView>(Resource.Id.PrintPackagedQuantityMessageLabel);

            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<Android.Widget.EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);

            LotGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.LotGridLayout);
            Lot1SpaceLabel = FindViewById<TextView>(Resource.Id.Lot1SpaceLabel);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            Lot1Edit = FindViewById<Android.Widget.EditText>(Resource.Id.Lot1Edit);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot1DispLabel);
            Lot2SpaceLabel = FindViewById<TextView>(Resource.Id.Lot2SpaceLabel);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            Lot2Edit = FindViewById<Android.Widget.EditText>(Resource.Id.Lot2Edit);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot2DispLabel);

            PackagedQuantityTitleLabel = FindViewById<TextView>(Resource.Id.PackagedQuantityTitleLabel);
            PackagedQuantityEdit = FindViewById<Android.Widget.EditText>(Resource.Id.PackagedQuantityEdit);
            PackagedQuantityDispLabel = FindViewById<TextView>(Resource.Id.PackagedQuantityDispLabel);

            NumberTitleLabel = FindViewById<TextView>(Resource.Id.NumberTitleLabel);
            NumberEdit = FindViewById<Android.Widget.EditText>(Resource.Id.NumberEdit);
            NumberDispLabel = FindViewById<TextView>(Resource.Id.NumberDispLabel);

            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            PackagedQuantityScanButton = FindViewById<ImageButton>(Resource.Id.PackagedQuantityScanButton);
            NumberScanButton = FindViewById<ImageButton>(Resource.Id.NumberScanButton);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            LayoutImageView = FindViewById<ImageView>(Resource.Id.LayoutImageView);
            LayoutTextView = FindViewById<TextView>(Resource.Id.LayoutTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);

            // Starting choice between the real code label and its dummy placeholder.
            // EnableControls decides again on every step change, taking the current step and ITF
            // input into account.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            // Lot fields take plain text, so the soft keyboard offers letters as well as digits.
            Lot1Edit.InputType = Android.Text.InputTypes.ClassText;
            Lot2Edit.InputType = Android.Text.InputTypes.ClassText;

            SetEventHandler();
            // The numbers 1 to 4 give the footer positions, which match the F1 to F4 order handled
            // in OnKeyDown.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(LayoutImageView, LayoutTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // Titles and lot-row visibility must be set after the views are bound and after the
            // lot-use settings are loaded.
            DispLabel();
        }


        private void SetEventHandler()
        {
            // All five edits share the same text-change and editor-action handling.
            // ActivityStatusUpdate then decides from the current step which edit the event
            // concerns.
            int[] ctrls = { Resource.Id.ArticleEdit, Resource.Id.Lot1Edit, Resource.Id.Lot2Edit, Resource.Id.PackagedQuantityEdit, Resource.Id.NumberEdit };

            foreach (var ctrl in ctrls)
            {
                FindViewById<EditText>(ctrl).TextChanged += (sender, e) =>
                {
                    // ActivityStatusUpdate sets isActivityStatusUpdate while it runs. Text that an
                    // operation writes into an edit therefore does not fire a nested
                    // EL_TEXT_CHANGE dispatch.
                    if (!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                FindViewById<EditText>(ctrl).EditorAction += (sender, e) =>
                {
                    // IME Next or Done, or the handheld's ENT key, completes the input. Any other
                    // action is marked unhandled so the system's default behaviour still runs.
                    // Every editor action also refreshes the auto-logout timer.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Next || e.ActionId == Android.Views.InputMethods.ImeAction.Done || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    updateAutoLogoutTimer(sender, e);
                };
            }

            // Every scan button uses the overridden ScanButton_Clicked, which hides the keyboard
            // before the base handling. The scan result later comes back through AfterScan.
            ArticleScanButton.Click += ScanButton_Clicked;
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            PackagedQuantityScanButton.Click += ScanButton_Clicked;
            NumberScanButton.Click += ScanButton_Clicked;

            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;

            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;

            LayoutImageView.Click += LayoutButton_Clicked;
            LayoutTextView.Click += LayoutButton_Clicked;

            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// Any touch on the header scroll area closes the soft keyboard that belongs to
        /// PackagedQuantityEdit.
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // 入数EditText以外をタッチした場合キーボードを非表示
            HideKeyboard(PackagedQuantityEdit);
        }


        /// <summary>
        /// Looks up the article asynchronously and, on success, shows it and moves to the next
        /// step. Empty input throws straight into the catch below, which clears the article,
        /// refocuses the edit and reports the error.
        /// </summary>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                // The OK beep is skipped when the scanned flag is set.
                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    // When the lookup fails, the callback clears the article and refocuses the
                    // edit, then returns before the isEnabledNextEvent(true) call at its end.
                    if (result)
                    {
                        // When TransitionKeyCodeInput returns true, none of the display, quantity
                        // or step changes below run, and the method goes straight to re-enabling
                        // events.
                        if (!TransitionKeyCodeInput())
                        {
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string articleUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && articleUrl != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);

                                    ArticleImage.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                }

                                // ArticleCodeInputSearch decides which value goes into the edit.
                                // When it is on, the article code is in the edit and the barcode
                                // value in the code label; otherwise the two are swapped.
                                // DispArticle follows the same rule.
                                if (helper.SystemSettings.ArticleCodeInputSearch)
                                {
                                    ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                                    ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                                }
                                else
                                {
                                    ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                                    ArticleCodeLabel.Text = GetArticleCode();
                                }

                                if (articleUrl != "" && helper.SystemSettings.SearchConditionShowPicture)
                                {
                                    SetArticleImage(ArticleImage, articleUrl);
                                }
                                else
                                {
                                    SetArticleName();
                                }

                                if (labelLayoutType == 1)
                                {
                                    if (labelPackageQuantityDefaultIndex == 0)
                                    {
                                        labelPackageQuantityDefaultString = "";
                                        PackagedQuantity = 0;
                                    }
                                    else if (labelPackageQuantityDefaultIndex == 1)
                                    {
                                        labelPackageQuantityDefaultString = "1";
                                        PackagedQuantity = 1;
                                    }
                                    else
                                    {
                                        labelPackageQuantityDefaultString = resultDetail.Article.PackagedQuantity != 0 ? resultDetail.Article.PackagedQuantity.ToString() : "";
                                        PackagedQuantity = resultDetail.Article.PackagedQuantity;
                                    }
                                    PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = labelPackageQuantityDefaultString;

                                    // The quantity that the article barcode carried is kept for
                                    // the toggle in the count step and removed from resultDetail.
                                    // For example, a GS1 code with quantity 24 leaves
                                    // LabelPackagedQuantityArticle at 24 and resultDetail.Quantity
                                    // at 0.
                                    LabelPackagedQuantityArticle = resultDetail.Quantity;
                                    resultDetail.Quantity = 0;


                                    // The lots from a QR or GS1 scan were placed in resultDetail
                                    // by setQrGs1Data and are copied into the edits here. This
                                    // path moves to the count step immediately, without the
                                    // delayed variant.
                                    if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                                    {
                                        Lot1Edit.Text = resultDetail.Lot;
                                        Lot2Edit.Text = resultDetail.Lot2;
                                        NumberInputActivation();
                                    }
                                    else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(1, Lot1Edit))
                                    {
                                        Lot1InputActivation();
                                    }
                                    else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                                    {
                                        Lot2InputActivation();
                                    }
                                    else
                                    {
                                        NumberInputActivation();
                                    }
                                }
                                else
                                {
                                    NumberInputActivation();
                                }
                            }
                        }
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleEdit.RequestFocus();
                        return;
                    }

                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                ArticleDispClear();
                ArticleEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Applies a parsed QR or GS1 code. It first rejects lot values for lots that are not in
        /// use, then looks up the article. For layout type 1 it also checks the lots and quantity,
        /// and it reports the outcome through afterSetData.
        /// </summary>
        override protected void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, CommonInfo.InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // 手入力の場合画面項目の使用フラグはチェックしているので、
            // ここでは使用フラグの画面設定だけをチェックする
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot1 != "")
            {
                // The error code is thrown as its enum name. ExceptionHandling turns such names
                // back into message text through ErrInfo.Code and ErrInfo.Message.
                throw new Exception(ErrInfo.ErrCode.SE0020.ToString());
            }
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot2 != "")
            {
                throw new Exception(ErrInfo.ErrCode.SE0021.ToString());
            }

            // Zero matches throw after resultDetail.Article is set to an empty Article. Exactly
            // one match is used. Several matches also leave an empty Article, and
            // ArticleSearchCount records the count.
            var articleList = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), helper.SystemSettings);
            if (articleList.Count == 0)
            {
                resultDetail.Article = new Article();
                throw new Exception(ErrInfo.ErrCode.SE0015.ToString());
            }
            ArticleSearchCount = articleList.Count;
            if (articleList.Count == 1)
            {
                resultDetail.Article = articleList[0];

                // For ITF input, the packed quantity is taken from whichever of the three ITF code
                // slots equals the scanned barcode. For example, a match on ITFCode2 applies
                // ITFPackagedQuantity2. With no match, PackagedQuantity keeps its current value.
                if (inputMode == CommonInfo.InputMode.ITF)
                {
                    if (resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
            }
            else
            {
                resultDetail.Article = new Article();
            }

            // The lot 2 check is nested inside the lot 1 callback. Both lots and the quantity are
            // therefore written to resultDetail only after both checks pass, and a failure at
            // either level calls afterSetData(false) and shows the error.
            if (labelLayoutType == 1)
            {
                ///-- ※ロット存在チェックについて。
                string barLot1 = qrGs1Data.lot1 ?? "";
                var lot2Value = qrGs1Data.lot2 ?? "";
                LotInputSub(LotID.Lot1, barLot1, "", (lot1) =>
                {
                    try
                    {
                        LotInputSub(LotID.Lot2, lot2Value, "", (lot2) =>
                        {
                            try
                            {
                                resultDetail.Lot = lot1;
                                resultDetail.Lot2 = lot2;
                                Decimal qty;
                                // Missing or unparsable quantity text counts as 0 before
                                // DecimalCheck runs. For example, "12" gives 12, and null or "abc"
                                // gives 0.
                                if (!Decimal.TryParse(qrGs1Data.quantity ?? "", out qty))
                                {
                                    qty = 0;
                                }
                                DecimalCheck(qty);
                                resultDetail.Quantity = qty;


                                if (inputMode == CommonInfo.InputMode.ITF)
                                {
                                    // The ITF barcode is kept here. EnableControls then shows the
                                    // code label outside the article step even when article-code
                                    // display is turned off. ArticleDispClear resets it.
                                    ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                }
                                else
                                {
                                    ArticleInputITFJANbowlData = "";
                                }

                                afterSetData(true);
                            }
                            catch (Exception ex)
                            {
                                afterSetData(false);
                                ExceptionHandling(ex);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        afterSetData(false);
                        ExceptionHandling(ex);
                    }
                });
            }
            else
            {
                // Layouts other than type 1 take only the article from the code. Lots and quantity
                // in the data are ignored, and success is reported at once.
                if (inputMode == CommonInfo.InputMode.ITF)
                {
                    ArticleInputITFJANbowlData = qrGs1Data.barcode;
                }
                else
                {
                    ArticleInputITFJANbowlData = "";
                }
                afterSetData(true);
            }
        }


        /// <summary>
        /// The short or combined name is shown. With no article, the label keeps its previous text.
        /// </summary>
        protected override void SetArticleName()
        {
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }


        /// <summary>
        /// Checks lot 1 input through Lot1Input. On success it stores the lot and, for GS1 input,
        /// also stores lot 2 and the carried quantity. The rejection callback clears and refocuses
        /// the edit. Exceptions are rethrown after the same reset so that Lot1InputOperation
        /// reports them.
        /// </summary>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Argument:false：QRは読まれたが版番だけの場合など
            //          true：QRでロットも入った
            try
            {
                Lot1Input(inputData, bartype, ((lot1, lot2, isGS1Input) =>
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;

                    if (isGS1Input)
                    {
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        // A GS1 lot code's quantity moves out of resultDetail into
                        // LabelPackagedQuantityLot. For example, a carried 6 replaces the
                        // article-scan quantity in the count step's toggle, because the lot value
                        // wins whenever it is non-zero.
                        LabelPackagedQuantityLot = resultDetail.Quantity;
                        resultDetail.Quantity = 0;
                    }

                    afterInput(isGS1Input);
                }), () =>
                {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw ex;
            }
        }


        /// <summary>
        /// Checks lot 2 through Lot2Input, stores it in resultDetail and both controls, and then
        /// runs afterInput. On an exception the edit is cleared and refocused before the exception
        /// is rethrown.
        /// </summary>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;
                    afterInput();
                });
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw ex;
            }
        }


        /// <summary>
        /// Empty input clears the packed quantity to 0. Otherwise QuantityInput converts the text,
        /// and qty is read as soon as QuantityInput returns. Example: "5" shows "5" and stores 5,
        /// while a result of 0 shows an empty field and stores 0.
        /// </summary>
        private void PackagedQuantityInputProcess(string inputData, string bartype)
        {
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = "";
                    PackagedQuantity = 0;
                }
                else
                {
                    Quantity qty = 0;
                    QuantityInput(inputData, bartype, (d) =>
                    {
                        qty = d;
                    });
                    PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = qty != 0 ? qty.ToString() : "";
                    PackagedQuantity = qty;
                }

                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }
            }
            catch (Exception ex)
            {
                PackagedQuantityEdit.Text = "";
                PackagedQuantityEdit.RequestFocus();
                throw ex;
            }

        }


        /// <summary>
        /// Accepts the copy count only as an integer from 1 to MaxNumber. It stores the count,
        /// closes the keyboard and enters the confirm step. Invalid values throw after focus goes
        /// back to NumberEdit, and empty input just beeps NG and changes nothing.
        /// </summary>
        private void NumberInputProcess(string inputData, string bartype)
        {
            bool foxus = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                int num = 0;

                if (!int.TryParse(inputData, out num))
                {
                    throw new Exception("整数値を指定して下さい。");
                }

                // Example: "10000" and "0" are both rejected. The message shows MaxNumber
                // formatted with "#,###", which gives "9,999" under a culture that groups digits
                // with commas.
                if (num > MaxNumber || num < 1)
                {
                    throw new Exception("枚数は1～" + MaxNumber.ToString("#,###") + "の範囲で指定して下さい。");
                }

                Number = num;
                // The edit keeps the typed text. For example, "007" sets Number to 7, and
                // EnableControls later shows "7" in the display label through its "#,##0"
                // formatting.
                NumberDispLabel.Text = NumberEdit.Text = inputData;

                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                // The soft keyboard is hidden through the window token of whichever view has
                // focus. With no focused view, the keyboard is left as it is.
                if (this.CurrentFocus != null)
                {
                    var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)this.GetSystemService(Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }

                DetailConfirmActivation();
            }
            catch (Exception ex)
            {
                if (!foxus)
                {
                    QuantitySetFocus(NumberEdit);
                }
                throw ex;
            }
        }


        /// <summary>
        /// Starts printing. RegistHT is async and returns at its first await, so the print job and
        /// the screen reset finish after this method has returned.
        /// </summary>
        private void LabelPrint()
        {
            try
            {
                DeviceService.Instance.BeepOK();
                RegistHT();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Hides the keyboard attached to ArticleEdit before the base scan handling, whichever
        /// step's button was pressed.
        /// </summary>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }


        /// <summary>
        /// The F2 button changes meaning with the step. In the article step it cycles the input
        /// mode. In the lot steps it opens the stock detail screen, passing the warehouse and
        /// article through DataStore. In the count step (layout type 1 only) and the
        /// packed-quantity step it sends EL_ASSIST. EnableControls sets the matching captions.
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input || activityStatus == ActivityStatus.Lot2Input)
            {
                DeviceService.Instance.BeepOK();

                Intent intent = new Intent(this, typeof(Stock.StockDetailActivity));
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                // Passing zero for both animations makes the stock screen open without a
                // transition animation.
                OverridePendingTransition(0, 0);
            }
            else if ((activityStatus == ActivityStatus.NumberInput && labelLayoutType == 1)
                     || (activityStatus == ActivityStatus.PackagedQuantityInput))
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }


        /// <summary>
        /// The F3 button sends EL_STOCK_STATUS_CHANGE in the article and count steps. That event
        /// opens the layout list in the article step and switches the packed quantity in the count
        /// step. In the lot steps it sends EL_ASSIST, which opens the date picker.
        /// </summary>
        private void LayoutButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.ArticleInput || activityStatus == ActivityStatus.NumberInput)
            {
                ActivityStatusUpdate(EL_STOCK_STATUS_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input || activityStatus == ActivityStatus.Lot2Input)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }


        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }


        /// <summary>
        /// The F4 button opens the packed-quantity default dialog in the article step and prints in
        /// the confirm step. In every other step it sends EL_SKIP. EnableControls hides this button
        /// in the packed-quantity and count steps.
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(activityStatus == ActivityStatus.ArticleInput ? EL_ASSIST : (activityStatus == ActivityStatus.DetailConfirm) ? EL_REGIST : EL_SKIP);
        }


        /// <summary>
        /// Sends the event to the operation for the current step, with the re-entry flag raised so
        /// that programmatic text changes are ignored. The finally block lowers the flag even when
        /// an operation throws.
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    case ActivityStatus.PackagedQuantityInput:
                        PackagedQuantityInputOperation(element);
                        break;
                    case ActivityStatus.NumberInput:
                        NumberInputOperation(element);
                        break;
                    case ActivityStatus.DetailConfirm:
                        DetailConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }


        /// <summary>
        /// Handles article-step events. An exception with an empty Message ends the handling
        /// without showing an error dialog.
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Completion, skip and layout events pass only when isEnabledNextEvent(false)
                // allows them. The success path re-enables events through isEnabledNextEvent(true)
                // in ArticleInputProcess's callback.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_STOCK_STATUS_CHANGE)
                {
                    // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // Without a hardware scanner, the scan button is shown only while the
                        // article edit is empty, and it disappears as soon as text is typed.
                        if (!DeviceHasScanner)
                        {
                            ArticleScanButton.Visibility = getVisibility((ArticleEdit.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;
                    case EL_INPUT_CHANGE:
                        // NextInputMode chooses the next article input mode from the current one,
                        // the code-display setting, and whether the role type casts to -1. The
                        // label and edit are then refreshed, and the article step is re-entered.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, ((int)helper.LoginStatus.Account.Role.RoleType == -1)).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;
                    case EL_STOCK_STATUS_CHANGE:
                        LabelLayout_ShowList();
                        break;
                    case EL_ASSIST:
                        LabelPackagedQuantity_ShowList();
                        break;
                    case EL_BACK:
                        Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "")
                {
                    ExceptionHandling(ex);
                }
            }
        }


        /// <summary>
        /// Reloads the layout names into LayoutList on every open, so that the index of the chosen
        /// item matches the list LabelLayout_Selected reads. Cancel just closes the dialog.
        /// </summary>
        private void LabelLayout_ShowList()
        {
            LayoutList = Xamarin.Common.CommonFunc.GetProductTagLayoutList();

            var arryList = LayoutList.ToArray();

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_CustomDialog_Light);
            builder.SetTitle("レイアウトを選択");
            builder.SetItems(arryList, (send, ee) => { LabelLayout_Selected(send, ee); });
            builder.SetNegativeButton("キャンセル", (s, a) => { return; });
            var alert = builder.Create();
            alert.ListView.Divider = Resources.GetDrawable(Resource.Color.background_light);
            alert.ListView.DividerHeight = 1;
            // The selector background is applied when the dialog is shown, so it reaches only the
            // list rows that the ListView has created at that moment.
            alert.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < alert.ListView.ChildCount; i++)
                {
                    alert.ListView.GetChildAt(i).Background = Resources.GetDrawable(Resource.Drawable.list_item_selector_light);
                }
            };
            alert.Show();
        }


        private void LabelLayout_Selected(object send, DialogClickEventArgs e)
        {
            // Blocks the UI thread for 200 ms before the choice is applied.
            System.Threading.Thread.Sleep(200);

            labelLayoutName = LabelLayoutTextLabel.Text = LayoutList[e.Which];

            // Collapses the layout type to 1 or 0. The packed-quantity message follows the new
            // type, and the name and index are saved so the next ActivityInit starts with this
            // layout.
            if (Xamarin.Common.CommonFunc.GetProductTagLayoutType(LayoutList[e.Which]) == 1)
            {
                labelLayoutType = 1;
            }
            else
            {
                labelLayoutType = 0;
            }

            PrintPackagedQuantityMessageLabel.Visibility = getVisibility(labelLayoutType == 1 && printPackageQuantityOnQRLabel, false);

            saveDefaultValues();
            // Re-entering the article step redraws the controls for the new layout type. The
            // article already entered is not cleared.
            ArticleInputActivation();
        }


        /// <summary>
        /// Shows the three packed-quantity default choices with the current one checked. Tapping an
        /// item only changes selectIndex. OK applies it, and Cancel discards it. Example: current
        /// 0, tap the third item, OK saves index 2.
        /// </summary>
        private void LabelPackagedQuantity_ShowList()
        {
            int selectIndex = labelPackageQuantityDefaultIndex;
            var arryList = new List<string>()
            {
                "なし",
                "1固定",
                "品目台帳設定値",
            }.ToArray();

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_CustomDialog_Light);
            builder.SetTitle("ラベル入数初期値を選択");
            builder.SetSingleChoiceItems(arryList, labelPackageQuantityDefaultIndex, (send, ee) => { selectIndex = ee.Which; });
            builder.SetPositiveButton("OK", (s, a) => { LabelPackagedQuantity_Selected(selectIndex); });
            builder.SetNegativeButton("キャンセル", (s, a) => { return; });
            var alert = builder.Create();
            alert.ListView.Divider = Resources.GetDrawable(Resource.Color.background_light);
            alert.ListView.DividerHeight = 1;
            alert.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < alert.ListView.ChildCount; i++)
                {
                    alert.ListView.GetChildAt(i).Background = Resources.GetDrawable(Resource.Drawable.list_item_selector_light);
                }
            };
            alert.Show();
        }


        private void LabelPackagedQuantity_Selected(int index)
        {
            // The new default is persisted at once. It takes effect the next time an article is
            // entered; the current packed quantity is not recalculated.
            labelPackageQuantityDefaultIndex = index;

            saveDefaultValues();
            ArticleInputActivation();
        }


        /// <summary>
        /// Handles lot 1 events. commonProcess collects the lot from the edit, the scan, or an
        /// empty skip, checks it, and moves on to lot 2 or to the count step. Exceptions with an
        /// empty Message end the handling without an error dialog.
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                    if (!isEnabledNextEvent(false)) { return; }
                }


                Action<string> commonProcess = new Action<string>((el) =>
                {
                    string data = "";
                    string barType = "";

                    // Completion and date-picker input read the edit. A scan uses scanData
                    // together with its barcode type. Skip clears the edit and submits an empty
                    // lot.
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        data = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        data = scanData;
                        barType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot1Edit.Text = "";
                    }

                    Lot1InputProcess(data, barType, (isGS1Input) =>
                    {
                        // GS1 input has already filled lot 2, so the lot 2 step is skipped.
                        // Otherwise lot 2 is entered only when it is in use and
                        // LotArrivalDateAutoInput returns false for it.
                        if (!isGS1Input && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                        {
                            Lot2InputActivation();
                        }
                        else
                        {
                            NumberInputActivation();
                        }
                    });
                });

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            Lot1ScanButton.Visibility = getVisibility((Lot1Edit.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;
                    case EL_ASSIST:
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot1Edit);
                        // The callback has its own try/catch, so a failure after a date is picked
                        // still reaches ExceptionHandling even if LotDateSelect invokes the
                        // callback after this method has returned.
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message != "")
                                {
                                    ExceptionHandling(ex);
                                }
                            }
                        });
                        break;
                    // Going back from lot 1 discards the lot and the article and returns to the
                    // article step.
                    case EL_BACK:
                        Lot1Edit.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "")
                {
                    ExceptionHandling(ex);
                }
            }
        }


        /// <summary>
        /// Handles lot 2 events the same way as lot 1, except that a checked lot always leads to
        /// the count step and back returns to lot 1 when lot 1 is in use.
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                    if (!isEnabledNextEvent(false)) { return; }
                }


                Action<string> commonProcess = new Action<string>((el) =>
                {
                    string data = "";
                    string barType = "";

                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        data = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        data = scanData;
                        barType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot2Edit.Text = "";
                    }

                    Lot2InputProcess(data, barType, () =>
                    {
                        NumberInputActivation();
                    });

                });

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            Lot2ScanButton.Visibility = getVisibility((Lot2Edit.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;
                    case EL_ASSIST:
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot2Edit);
                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message != "")
                                {
                                    ExceptionHandling(ex);
                                }
                            }
                        });
                        break;
                    case EL_BACK:
                        Lot2Edit.Text = "";
                        // When lot 1 is in use, both lots are cleared and lot 1 is entered again.
                        // Otherwise the article is discarded and the flow restarts at the article
                        // step.
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "")
                {
                    ExceptionHandling(ex);
                }
            }
        }


        /// <summary>
        /// Handles packed-quantity events. Only completion and assist pass through the event guard.
        /// Unlike the lot and article operations, every exception is shown here, including one with
        /// an empty Message.
        /// </summary>
        private void PackagedQuantityInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_ASSIST)
                {
                    // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            PackagedQuantityScanButton.Visibility = getVisibility((PackagedQuantityEdit.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                        // If PackagedQuantityInputProcess throws, NumberInputActivation is not
                        // reached, and the packed-quantity edit stays active for correction.
                        PackagedQuantityInputProcess(scanData, barcordType);
                        NumberInputActivation();
                        break;
                    case EL_INPUT_COMP:
                        PackagedQuantityInputProcess(PackagedQuantityEdit.Text, "");
                        NumberInputActivation();
                        break;
                    case EL_ASSIST:
                        // Assist drops any unconfirmed typing by putting the stored
                        // PackagedQuantity back, shown empty when it is 0, and then returns to the
                        // count step.
                        PackagedQuantityEdit.Text = (PackagedQuantity != 0) ? PackagedQuantity.ToString() : "";
                        NumberInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Handles count-step events: count entry, opening the packed-quantity edit, switching the
        /// packed quantity, and going back to the previous step.
        /// </summary>
        private void NumberInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST || element == EL_STOCK_STATUS_CHANGE)
                {
                    // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                    if (!isEnabledNextEvent(false)) { return; }
                }


                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            NumberScanButton.Visibility = getVisibility((NumberEdit.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                        NumberInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        NumberInputProcess(NumberEdit.Text, "");
                        break;
                    case EL_ASSIST:
                        PackagedQuantityInputActivation();
                        break;
                    case EL_STOCK_STATUS_CHANGE:
                        // Switches between the master quantity and the quantity carried by the
                        // scanned barcode, preferring the lot's over the article's. Example:
                        // master 12, article scan 24, no lot quantity. The first press shows 24,
                        // and the next press, since 24 differs from 12, shows 12 again.
                        if (PackagedQuantity == resultDetail.Article.PackagedQuantity)
                        {
                            Quantity tagQuantity = LabelPackagedQuantityArticle;
                            if (LabelPackagedQuantityLot != 0)
                            {
                                tagQuantity = LabelPackagedQuantityLot;
                            }

                            PackagedQuantity = tagQuantity;

                            PackagedQuantityEdit.Text = PackagedQuantityDispLabel.Text = tagQuantity.ToString();
                        }
                        else
                        {
                            PackagedQuantity = resultDetail.Article.PackagedQuantity;
                            string packageQuantityStr = PackagedQuantityDispLabel.Text = (resultDetail.Article.PackagedQuantity != 0) ? resultDetail.Article.PackagedQuantity.ToString() : "";
                            PackagedQuantityEdit.Text = packageQuantityStr;
                        }
                        break;
                    case EL_BACK:
                        NumberEdit.Text = "";
                        // For layout type 1, the packed quantity display goes back to the
                        // article's default text and the previous step is chosen. QR or GS1
                        // article input restarts at the article. A lot 1 barcode type other than
                        // EAN128_LOTNONE with lot 2 in use returns to lot 2. Otherwise lot 1 (if
                        // in use) or the article is next.
                        if (labelLayoutType == 1)
                        {
                            PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = labelPackageQuantityDefaultString;

                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                ArticleDispClear();
                                Lot1Edit.Text = "";
                                Lot2Edit.Text = "";
                                ArticleInputActivation();
                            }
                            else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = "";
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1Edit.Text = "";
                                Lot2Edit.Text = "";
                                Lot1InputActivation();
                            }
                            else
                            {
                                ArticleDispClear();
                                ArticleInputActivation();
                            }
                        }
                        else
                        {
                            // For layouts without lots or packed quantity, going back always
                            // restarts at the article step with the lots cleared.
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Handles the confirm step. The event guard sits outside the try and applies only to
        /// printing. Back clears the count and returns to the count step.
        /// </summary>
        private void DetailConfirmOperation(string element)
        {
            if (element == EL_REGIST)
            {
                // イベントが複数回発生すると２度押しになるので、帳票入力を確認後にスキップする
                if (!isEnabledNextEvent(false)) { return; }
            }

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        NumberEdit.Text = "";
                        NumberInputActivation();
                        break;
                    case EL_REGIST:
                        LabelPrint();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// Enters the article step. The name label goes back to two lines, and the mode label shows
        /// the current article input mode.
        /// </summary>
        private void ArticleInputActivation()
        {
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);

            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }


        private void Lot1InputActivation()
        {
            // Entering lot 1 drops any quantity from an earlier GS1 lot scan, so it cannot leak
            // into the count-step toggle after lot 1 is entered again.
            LabelPackagedQuantityLot = 0;

            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// Enters the lot 2 step; the lot 1 value and the GS1 lot quantity are kept.
        /// </summary>
        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }


        private void PackagedQuantityInputActivation()
        {
            activityStatus = ActivityStatus.PackagedQuantityInput;
            QuantitySetFocus(PackagedQuantityEdit);
            EnableControls(activityStatus);

            // キーボード表示後、テキスト全選択
            Handler handler = new Handler();
            // Task.Run only hops off the UI thread to post back to it, so the select-all runs as a
            // later UI message, after the focus and EnableControls changes above.
            Task.Run(() =>
            {
                handler.Post(() =>
                {
                    PackagedQuantityEdit.SetSelection(0, PackagedQuantityEdit.Text.Length);
                });
            });
        }


        /// <summary>
        /// Puts the cursor after any existing count text so that typing appends to it.
        /// </summary>
        private void NumberInputActivation()
        {
            activityStatus = ActivityStatus.NumberInput;
            QuantitySetFocus(NumberEdit);
            EnableControls(activityStatus);
            NumberEdit.SetSelection(NumberEdit.Text.Length);
        }

        /// <summary>
        /// Posts NumberInputActivation to the UI thread's Handler after a 100 ms delay on a pool
        /// thread. The Handler is created here, on the calling thread.
        /// </summary>
        private void NumberInputActivationDelay()
        {
            Handler handler = new Handler();
            try
            {
                Task.Run(async () =>
                {
                    await Task.Delay(100);
                    handler.Post(() =>
                     {
                         NumberInputActivation();
                     });
                });
            }
            catch (Java.IO.IOException e) { e.PrintStackTrace(); }
        }


        /// <summary>
        /// The confirm step moves no focus. EnableControls changes the Skip button to print, and
        /// Back returns to the count.
        /// </summary>
        private void DetailConfirmActivation()
        {
            activityStatus = ActivityStatus.DetailConfirm;
            EnableControls(activityStatus);
        }


        /// <summary>
        /// Stores the scanned data and barcode type in shared fields that the current step's
        /// operation reads when it handles EL_INPUT_SCAN.
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// Saves the step, the article key code and the displayed field texts so that
        /// LoadInstanceState can rebuild the screen. The keys must match the ones read there. The
        /// article key is written only when an article is set.
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // アクティビティ一時停止時
            base.SaveInstanceState(savedInstanceState);

            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }

            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            // The packed-quantity display text is stored under the STATE_LocationDispLabel key,
            // and LoadInstanceState reads it back under the same key.
            savedInstanceState.PutString(STATE_LocationDispLabel, PackagedQuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityDefaultString);
            savedInstanceState.PutString(STATE_Quantity, NumberDispLabel.Text);
        }


        /// <summary>
        /// Rebuilds the screen from saved state. The field texts are put back into the edits and
        /// resultDetail. The article is re-fetched when the saved step is past article input, and
        /// the matching activation then redraws the controls.
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            // アクティビティ再表示時
            base.LoadInstanceState(savedInstanceState);

            var savedActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            string savedArticle = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            if (resultDetail == null)
            {
                resultDetail = new ResultSlipDetail();
            }

            // The restored packed-quantity text goes into PackagedQuantityEdit, and the same
            // string is also assigned to resultDetail.Location.Code.CodeValue.
            resultDetail.Location.Code.CodeValue = PackagedQuantityEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, PackagedQuantityDispLabel.Text);
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            labelPackageQuantityDefaultString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityDefaultString);

            // The saved step is restored as an article-input step when it was saved before any
            // article was fixed, so the article is looked up again only for later steps.
            if (savedActivityStatus != ActivityStatus.ArticleInput)
            {
                SetArticleSelectFix(savedArticle);
                DispArticle();
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string articleUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && articleUrl != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);

                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage(ArticleImage, articleUrl);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }
                }
            }

            switch (savedActivityStatus)
            {
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;
                case ActivityStatus.Lot1Input:
                    Lot1InputActivation();
                    break;
                case ActivityStatus.Lot2Input:
                    Lot2InputActivation();
                    break;
                case ActivityStatus.PackagedQuantityInput:
                    PackagedQuantityInputActivation();
                    break;
                case ActivityStatus.NumberInput:
                    NumberInputActivation();
                    break;
                case ActivityStatus.DetailConfirm:
                    // NumberInputActivation sets focus and redraws first. The saved count text and
                    // packed quantity are then parsed back into Number and PackagedQuantity before
                    // the confirm step is entered again.
                    NumberInputActivation();
                    NumberEdit.Text = savedInstanceState.GetString(STATE_Quantity, NumberDispLabel.Text);
                    // An empty pack quantity means none (0); Int32.Parse throws on empty text, so
                    // the copy count must be filled.
                    PackagedQuantity = string.IsNullOrEmpty(PackagedQuantityEdit.Text) ? (Quantity)0 : Quantity.Parse(PackagedQuantityEdit.Text);
                    Number = Int32.Parse(NumberEdit.Text);
                    DetailConfirmActivation();
                    break;
            }
        }


        /// <summary>
        /// Builds the error text and shows it in a dialog. After the dialog is closed, session
        /// errors end this screen and open the logout screen. Otherwise the screen is closed only
        /// when closePage is set.
        /// </summary>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string errTitle = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                // When GetErrorMessage does not supply a message, the inner exception's message is
                // used if there is one, otherwise the exception's own. Any text already in
                // errMessage is appended after it.
                errMessage = ((ex.InnerException is null) ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            if(errMessage == "プリンターとの通信ができません。")
            {
                errTitle = "通信エラー";
            }

            ErrInfo cls = new ErrInfo();
            // Messages that are error-code names, such as those thrown in setQrGs1Data, are
            // replaced with the text ErrInfo gives for that code.
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.None)
            {
                errMessage = cls.Message(errCode);
            }

            ShowErrorMessage(errTitle, errMessage, () =>
            {
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login.LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    Finish();
                }
            });
        }


        /// <summary>
        /// Prints one tag from the current inputs. The packed quantity is set on the object
        /// returned by Clone, not on resultDetail.Article directly. After a successful print all
        /// inputs are cleared and the flow restarts at the article step. After a failure the inputs
        /// are kept. Events are re-enabled in either case.
        /// </summary>
        protected override async void RegistHT()
        {
            var tag = new ProductTag();
            tag.Article = resultDetail.Article.Clone() as Article;
            tag.Lot = resultDetail.Lot;
            tag.Lot2 = resultDetail.Lot2;
            tag.Article.PackagedQuantity = PackagedQuantity;
            tag.Number = Number;

            var b = await productLabel(tag);
            if (b)
            {
                resultDetail = new ResultSlipDetail();
                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                PackagedQuantityEdit.Text = "";
                NumberEdit.Text = "";
                ArticleInputActivation();
            }

            isEnabledNextEvent(true);
        }


        /// <summary>
        /// Shows a non-cancellable spinner, checks that Bluetooth exists and is switched on, and
        /// then sends two jobs in order: the paper setting and the label. Any exception is reported
        /// and makes the result false. The spinner is dismissed in every case.
        /// </summary>
        private async Task<bool> productLabel(ProductTag tag)
        {
            ProgressDialog _dlg = new ProgressDialog(this, Resource.Style.Theme_CustomDialog_Light);
            bool result = false;

            try
            {
                _dlg.SetTitle("ラベル発行中");
                _dlg.SetMessage("しばらくお待ちください。");
                _dlg.Indeterminate = false;
                _dlg.SetProgressStyle(ProgressDialogStyle.Spinner);
                _dlg.IncrementProgressBy(0);
                _dlg.SetCancelable(false);

                _dlg.Show();

                Android.Bluetooth.BluetoothAdapter btAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;

                // The Bluetooth checks run on the UI thread before any job starts, so a missing or
                // disabled adapter sends nothing to the printer.
                if (btAdapter == null)
                {
                    throw new Exception("このデバイスはBluetoothがサポートされていません。");
                }

                if (!btAdapter.IsEnabled)
                {
                    throw new Exception("BluetoothがOFFになっています。デバイスのBluetoothをONにしてください。");
                }

                await Task.Run(() =>
                {
                    // The paper-setting command is chosen by whether printerName contains either
                    // of two model substrings. Both flags go to GetPaperSettingCommand.
                    bool is2150 = printerName.Contains("2150");
                    bool is3150Ai = printerName.Contains("3150Ai");
                    var byteData = Xamarin.Common.CommonFunc.GetPaperSettingCommand(is2150, is3150Ai);

                    Android.Bluetooth.BluetoothAdapter btAdapterTask = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
                    Android.Bluetooth.BluetoothDevice device = btAdapterTask.GetRemoteDevice(printerMacAddress);
                    BluetoothClient client = new BluetoothClient(byteData, device, btAdapterTask);
                    client.Run();
                });

                // The label job starts only after the paper-setting job's task has finished. Each
                // job resolves the device again and uses its own BluetoothClient.
                await Task.Run(() =>
                {
                    byte[] byteData;
                    // Layout type 1 builds the QR print command from the tag, warehouse, settings
                    // and packed-quantity flag. Every other layout builds the barcode command from
                    // the tag alone.
                    if (labelLayoutType == 1)
                    {
                        byteData = Xamarin.Common.CommonFunc.GetQRcodeTagPrintCommand(tag, helper.LoginStatus.Warehouse, helper.SystemSettings, printPackageQuantityOnQRLabel);
                    }
                    else
                    {
                        byteData = Xamarin.Common.CommonFunc.GetBacodeTagPrintCommand(tag);
                    }

                    Android.Bluetooth.BluetoothAdapter btAdapterTask = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
                    Android.Bluetooth.BluetoothDevice device = btAdapterTask.GetRemoteDevice(printerMacAddress);
                    BluetoothClient client = new BluetoothClient(byteData, device, btAdapterTask);
                    client.Run();
                });

                result = true;
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                _dlg.Dismiss();
            }

            return result;
        }


        /// <summary>
        /// F1 to F4 click the matching footer image only while it is visible. These keys are
        /// consumed even when the button is hidden, and all other keys go to the base handler.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3:
                    if (LayoutImageView.Visibility == ViewStates.Visible)
                    {
                        LayoutImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
                default:
                    break;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Sets the item titles and permanently hides the rows of lots that are not in use.
        /// EnableControls changes lot visibility only for lots in use, so these rows stay hidden.
        /// </summary>
        private void DispLabel()
        {
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1SpaceLabel.Visibility = ViewStates.Gone;
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }

            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2SpaceLabel.Visibility = ViewStates.Gone;
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Writes the article into the edit and the code label, using the same
        /// ArticleCodeInputSearch rule as ArticleInputProcess. resultDetail.Article must not be
        /// null here.
        /// </summary>
        private void DispArticle()
        {
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleEdit.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = GetArticleCode();
            }
        }


        /// <summary>
        /// Clears the article together with every quantity derived from it, including both carried
        /// quantities and the default text, and the ITF barcode that affects code-label visibility.
        /// The code label gets a single full-width space rather than an empty string.
        /// </summary>
        private void ArticleDispClear()
        {
            resultDetail.Article = null;
            resultDetail.Quantity = 0;
            ArticleEdit.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityDefaultString = "";
            LabelPackagedQuantityArticle = 0;
            LabelPackagedQuantityLot = 0;
            PackagedQuantityEdit.Text = "";
            PackagedQuantityDispLabel.Text = "";
            ArticleInputITFJANbowlData = "";
        }


        /// <summary>
        ///     画面の制御を行います。
        /// </summary>
        /// <param name="status">状態</param>
        private void EnableControls(ActivityStatus status)
        {

            // Redraws the screen for the given step. Every caller sets activityStatus to the same
            // value first, so the field and the parameter agree. Display labels are synced from
            // the edits before any visibility changes.
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text;
            // A non-empty count is reformatted with group separators. For example, "1234" is shown
            // as "1,234". Text that TryParse rejects leaves num at 0 and is shown as "0".
            if (!string.IsNullOrEmpty(NumberEdit.Text))
            {
                decimal num = 0;
                Decimal.TryParse(NumberEdit.Text, out num);
                NumberDispLabel.Text = num.ToString("#,##0");
            }
            else
            {
                NumberDispLabel.Text = NumberEdit.Text;
            }

            if (DeviceHasScanner)
            {
                //品目入力
                ArticleScanButton.Visibility = ViewStates.Gone;
                //ロット1
                Lot1ScanButton.Visibility = ViewStates.Gone;
                //ロット2
                Lot2ScanButton.Visibility = ViewStates.Gone;
                //入数
                PackagedQuantityScanButton.Visibility = ViewStates.Gone;
                //枚数
                NumberScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility((status == ActivityStatus.ArticleInput), false);
                Lot1ScanButton.Visibility = getVisibility((status == ActivityStatus.Lot1Input), false);
                Lot2ScanButton.Visibility = getVisibility((status == ActivityStatus.Lot2Input), false);
                PackagedQuantityScanButton.Visibility = getVisibility((status == ActivityStatus.PackagedQuantityInput), false);
                NumberScanButton.Visibility = getVisibility((status == ActivityStatus.NumberInput), false);
            }

            // The code label appears outside the article step when code display is on, or when an
            // ITF barcode was used. Otherwise it stays hidden, and the dummy placeholder takes its
            // place during article input.
            if (helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = getVisibility((status != ActivityStatus.ArticleInput), false);
            }
            else
            {
                if (ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility((status != ActivityStatus.ArticleInput), false);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                ArticleInputModeDammyLabel.Visibility = getVisibility((status == ActivityStatus.ArticleInput), false);
                ArticleNameLabel.Visibility = getVisibility((status != ActivityStatus.ArticleInput), false);
            }


            ArticleInputModeLabel.Visibility = getVisibility((status == ActivityStatus.ArticleInput), false);

            //戻るキー
            BackTextView.Text = (activityStatus == ActivityStatus.ArticleInput) ? "メニュー" : "戻る";
            // Back is hidden only in the packed-quantity step, whose exits are completion and
            // assist.
            BackImageView.Visibility = getVisibility(!(status == ActivityStatus.PackagedQuantityInput), true);
            BackTextView.Visibility = getVisibility(!(status == ActivityStatus.PackagedQuantityInput), true);

            //Skipキー
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                SkipImageView.SetImageResource(Resource.Drawable.list_arrow_bl_next_bh4);
                SkipTextView.Text = "入数設定";
            }
            else if (activityStatus == ActivityStatus.DetailConfirm)
            {
                SkipImageView.SetImageResource(Resource.Drawable.list_arrow_bl_print_bh4);
                SkipTextView.Text = "発行";
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.list_arrow_bl_skip_bh4);
                SkipTextView.Text = "SKIP";
            }

            //入力切替キー
            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.list_arrow_bl_turn_ba4);
            SwitchImageView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);
            SwitchTextView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);

            if ((activityStatus == ActivityStatus.ArticleInput) && ((int)helper.LoginStatus.Account.Role.RoleType == -1) && !helper.SystemSettings.DisplayArticleCode)
            {
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }

            //ロット1,2入力時
            if ((status == ActivityStatus.Lot1Input || status == ActivityStatus.Lot2Input) && (int)helper.LoginStatus.Account.Role.RoleType != -1)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.list_icon_stock_bl_b);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            //枚数入力時
            if (status == ActivityStatus.NumberInput && labelLayoutType == 1 || status == ActivityStatus.PackagedQuantityInput)
            {
                SwitchTextView.Text = "入数変更";
                SwitchImageView.SetImageResource(Resource.Drawable.list_arrow_bl_next_bh4);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // The F3 button offers layout choice in the article step, a date helper in a lot step
            // when that lot's helper setting is on, and the packed-quantity switch in the count
            // step.
            LayoutTextView.Text = "レイアウト";
            LayoutImageView.SetImageResource(Resource.Drawable.list_arrow_bl_lr_ba4);
            LayoutImageView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);
            LayoutTextView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);

            //ロット1,2入力時
            if (status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1 || status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2)
            {
                LayoutTextView.Text = "日付入力";
                LayoutImageView.SetImageResource(Resource.Drawable.list_arrow_bl_date_ba4);
                LayoutImageView.Visibility = ViewStates.Visible;
                LayoutTextView.Visibility = ViewStates.Visible;
            }
            //枚数入力時
            else if (status == ActivityStatus.NumberInput)
            {
                Quantity tagQuantity = LabelPackagedQuantityArticle;
                if (LabelPackagedQuantityLot != 0)
                {
                    tagQuantity = LabelPackagedQuantityLot;
                }
                // The switch is offered only with default index 2, a non-zero carried quantity,
                // and a master value that differs from it. Example: master 12 with carried 24
                // shows it, while carried 12 hides it.
                if (labelPackageQuantityDefaultIndex == 2 && tagQuantity != 0 && resultDetail.Article.PackagedQuantity != tagQuantity)
                {
                    LayoutTextView.Text = "入数切替";
                    LayoutImageView.SetImageResource(Resource.Drawable.list_arrow_bl_turn_ba4);
                    LayoutImageView.Visibility = ViewStates.Visible;
                    LayoutTextView.Visibility = ViewStates.Visible;
                }
            }

            if (activityStatus == ActivityStatus.ArticleInput)
            {
                // In the article step, Skip (the packed-quantity default dialog) is shown only for
                // layout type 1. In the other steps it is hidden for the packed-quantity and count
                // steps.
                SkipImageView.Visibility = getVisibility(labelLayoutType == 1, true);
                SkipTextView.Visibility = getVisibility(labelLayoutType == 1, true);
            }
            else
            {
                SkipImageView.Visibility = getVisibility((!(status == ActivityStatus.PackagedQuantityInput) && !(status == ActivityStatus.NumberInput)), true);
                SkipTextView.Visibility = getVisibility((!(status == ActivityStatus.PackagedQuantityInput) && !(status == ActivityStatus.NumberInput)), true);
            }

            //品目編集
            ArticleEdit.Visibility = getVisibility((status == ActivityStatus.ArticleInput), false);
            ArticleDispLabel.Visibility = getVisibility((status != ActivityStatus.ArticleInput), false);

            // For layout type 1, only in-use lots toggle between edit and display, and the
            // packed-quantity row is shown. For every other layout, the lot grid and the
            // packed-quantity row are hidden entirely.
            if (labelLayoutType == 1)
            {
                this.LotGridLayout.Visibility = ViewStates.Visible;
                this.PackagedQuantityTitleLabel.Visibility = ViewStates.Visible;
                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    Lot1Edit.Visibility = getVisibility((status == ActivityStatus.Lot1Input), false);
                    Lot1DispLabel.Visibility = getVisibility((status != ActivityStatus.Lot1Input), false);
                }
                if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    Lot2Edit.Visibility = getVisibility((status == ActivityStatus.Lot2Input), false);
                    Lot2DispLabel.Visibility = getVisibility((status != ActivityStatus.Lot2Input), false);
                }
                PackagedQuantityEdit.Visibility = getVisibility((status == ActivityStatus.PackagedQuantityInput), false);
                PackagedQuantityDispLabel.Visibility = getVisibility(!(status == ActivityStatus.PackagedQuantityInput), false);
            }
            else
            {
                this.LotGridLayout.Visibility = ViewStates.Gone;
                this.PackagedQuantityTitleLabel.Visibility = ViewStates.Gone;
                this.PackagedQuantityEdit.Visibility = ViewStates.Gone;
                this.PackagedQuantityDispLabel.Visibility = ViewStates.Gone;
            }

            //枚数編集
            NumberEdit.Visibility = getVisibility((status == ActivityStatus.NumberInput), false);
            NumberDispLabel.Visibility = getVisibility(!(status == ActivityStatus.NumberInput), false);
        }


        /// <summary>
        /// Returns the scanner target number for the current step. The article step chooses among
        /// three values by input mode. The packed-quantity and count steps share one value, and the
        /// confirm step gets 0.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int target = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.JANITF)
                    {
                        target = 4;
                    }
                    else if (articleInputMode == CommonInfo.InputMode.Code)
                    {
                        target = 3;
                    }
                    else
                    {
                        target = 2;
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    target = 5;
                    break;
                case ActivityStatus.Lot2Input:
                    target = 6;
                    break;
                case ActivityStatus.PackagedQuantityInput:
                case ActivityStatus.NumberInput:
                    target = 8;
                    break;

            }
            return target;
        }


        /// <summary>
        /// Reads the printer, QR flag, layout name and default index from the private "pref" store.
        /// Missing entries fall back to empty strings, false and index 0.
        /// </summary>
        private void loadDefaultValues()
        {
            var pref = GetSharedPreferences("pref", Android.Content.FileCreationMode.Private);
            printerName = pref.GetString("printerName", "");
            printerMacAddress = pref.GetString("PrinterMacAddress", "");
            printPackageQuantityOnQRLabel = pref.GetBoolean("QRLabelPrintPackagedQuantity", false);
            labelLayoutName = pref.GetString("labelLayoutName", "");
            labelPackageQuantityDefaultIndex = pref.GetInt("labelPackageQuantityDefaultIndex", 0);
        }


        /// <summary>
        /// Writes back only the layout name and the default index. The printer settings are read
        /// here but never saved. Commit writes synchronously.
        /// </summary>
        private void saveDefaultValues()
        {
            var pref = GetSharedPreferences("pref", Android.Content.FileCreationMode.Private);
            ISharedPreferencesEditor editor = pref.Edit();
            editor.PutString("labelLayoutName", labelLayoutName);
            editor.PutInt("labelPackageQuantityDefaultIndex", labelPackageQuantityDefaultIndex);
            editor.Commit();
        }


        /// <summary>
        ///     画面状態
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// saved instance state stores these members as ints, so reordering them would change
            /// which step a saved value restores.
            /// </summary>
            ArticleInput,
            Lot1Input,
            Lot2Input,
            PackagedQuantityInput,
            NumberInput,
            DetailConfirm,
        }

    }
}
