/*
 * Runs a handheld stock-summary search screen. The user steps through warehouse, article (scanned
 * or typed), article name and article category, then searches. The search builds a
 * StockSummarySearchCondition, calls the API on a worker thread, and opens
 * StockSummaryListActivity with the hits. The single activityStatus field drives the screen. The
 * *Activation methods set it and call EnableControls to swap each step's edit control with its
 * read-only display label. ActivityStatusUpdate routes footer, scan and edit events to the
 * *InputOperation handler for the current step. Article lookups fill resultDetail.Article through
 * the base class's ArticleInputAsync and the setQrGs1Data override. The two *_BAK fields remember
 * the last resolved article so that text the user changed is looked up again before anything else
 * proceeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Graphics;
using Android.Graphics.Drawables;

using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Slip;

using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;

using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    /// <summary>
    /// Portrait only. AdjustPan makes the soft keyboard pan the window instead of resizing the
    /// layout.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class StockSummarySearchActivity : AbstractActivity
    {
        #region プロパティ
        //Header
        private ScrollView HeaderScrollView;
        private TextView WarehouseTextView;
        /// <summary>
        /// Not a real spinner: a TextView whose text holds the chosen warehouse name. A click opens
        /// a dialog list through Spinner_Click, but only while the warehouse step is active.
        /// </summary>
        private TextView WarehouseSpinner;
        /// <summary>
        /// Each input step has an edit or spinner control paired with a display label like this
        /// one. EnableControls shows exactly one of the pair and copies the input's text into the
        /// label.
        /// </summary>
        private TextView WarehouseDispLabel;
        private TextView ArticleTitleLabel;
        /// <summary>
        /// Holds the article code when SystemSettings.ArticleCodeInputSearch is on and the barcode
        /// value when it is off. ArticleCodeLabel shows the other of the two.
        /// </summary>
        private EditText ArticleEdit;
        private TextView ArticleDispLabel;
        private TextView ArticleInputModeLabel;
        /// <summary>
        /// Shows whichever identifier ArticleEdit does not hold. Its visibility depends on
        /// DisplayArticleCode and on ArticleInputITFJANbowlData (see EnableControls).
        /// </summary>
        private MultilineTextView ArticleCodeLabel;
        private EditText ArticleNameEdit;
        private TextView ArticleNameDispLabel;
        private TextView ArticleCategoryTextView;
        private TextView ArticleCategorySpinner;
        private TextView ArticleCategoryDispLabel;
        /// <summary>
        /// The change buttons for warehouse and category share Spinner_Click with their spinner
        /// labels. They are visible only in their own step.
        /// </summary>
        private ImageButton WarehouseChangeButton;
        private ImageButton ArticleScanButton;
        private ImageButton ArticleNameScanButton;
        private ImageButton ArticleCategoryChangeButton;

        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        private Button SearchButton;

        /// <summary>
        /// Starts on the article step. Every event handler below branches on this value, so it must
        /// only change through the *Activation methods.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.ArticleInput;

        //入力保持
        private string articleKeycode_BAK = "";
        /// <summary>
        /// Together with articleKeycode_BAK, this holds the article code and the barcode of the
        /// last article that was resolved. ArticleSearch and the article skip compare
        /// ArticleEdit.Text with one of them, chosen by ArticleCodeInputSearch, to tell whether the
        /// field holds new text. Both are empty when nothing is resolved.
        /// </summary>
        private string articleCode_BAK = "";
        private List<Article> articleList = new List<Article>();

        /// <summary>
        /// Replaced only when a search returns at least one row. It is then handed to the list
        /// screen through the application DataStore.
        /// </summary>
        private List<StockSummary> resultList = new List<StockSummary>();

        //選択リスト
        private List<Warehouse> warehouseList = new List<Warehouse>();
        /// <summary>
        /// Starts as a blank Warehouse. ActivityInit and the StockBrowse return set it to the login
        /// warehouse, and Warehouse_Selected replaces it with the picked entry.
        /// </summary>
        private Warehouse selectedWarehouse = new Warehouse();
        /// <summary>
        /// Index of the last dialog pick in warehouseList. It is not saved across activity
        /// recreation, unlike the category index.
        /// </summary>
        private int selectedWarehouseIndex;
        private List<ArticleCategory> articleCategoryList = new List<ArticleCategory>();
        /// <summary>
        /// Compared by ToString with the NotSpecified and ArticleCategoryNotSpecifiedSearch item
        /// names when the search condition is built, so its display text decides which filter is
        /// sent.
        /// </summary>
        private ArticleCategory selectedCategory = new ArticleCategory();
        /// <summary>
        /// Index into articleCategoryList. SaveInstanceState stores it, and LoadInstanceState uses
        /// it to rebuild selectedCategory after recreation.
        /// </summary>
        private int selectedCategoryIndex;
        #endregion

        #region コントロールイベント
        /// <summary>
        /// 他Activityからの呼出し時のイベント
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Errors here are reported with closePage false, so a failed return from another
            // screen leaves this screen open.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Both branches below read SystemSettings (for ArticleCodeInputSearch and through
                // the setter helpers), so nothing is handled before settings exist.
                if (helper.SystemSettings == null)
                {
                    return;
                }
                // Request codes not listed here, including RequestCode.Select used for the result
                // list, fall through and do nothing.
                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    case RequestCode.ArticleSelect:
                        // Only an OK result that carries the keycode extra is applied. A cancelled
                        // picker leaves the article field and the *_BAK values untouched.
                        if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // DispArticle reads resultDetail.Article right after this, so it shows
                            // whatever SetArticleSelectFix left there for the returned keycode.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));  // 包装通番の1件改めて取得 【入力方法:商品JANはＪＡＮ、JANなしは商品コード】
                            DispArticle();
                            //戻ってきたときの比較用
                            articleKeycode_BAK = resultDetail.Article.Barcode.CodeValue;
                            articleCode_BAK = GetArticleCode();

                            // After a picked article the flow moves straight to the article-name
                            // step.
                            ArticleNameInputActivation();
                        }

                        break;

                    // Coming back from stock browsing resets the whole form: the warehouse goes
                    // back to the login warehouse, article, name and category are cleared, and the
                    // article step is focused again.
                    case RequestCode.StockBrowse:

                        //倉庫表示優先で戻す
                        WarehouseSpinner.Text = helper.LoginStatus.Warehouse.ToString();
                        selectedWarehouse = helper.LoginStatus.Warehouse.Clone() as Warehouse;

                        // The edit text and both *_BAK values are cleared together. This keeps the
                        // "already resolved" comparison in ArticleSearch consistent with an empty
                        // field.
                        ArticleEdit.Text = "";
                        articleKeycode_BAK = "";
                        articleCode_BAK = "";
                        ArticleCodeLabel.Text = "";
                        ArticleNameEdit.Text = "";
                        // The label text and selectedCategory are reset as a pair, because the
                        // search reads the category's ToString rather than the label.
                        ArticleCategorySpinner.Text = ItemName.Instance[Items.NotSpecified];
                        selectedCategory = new ArticleCategory();

                        // This is the same default-mode rule as ActivityInit: Code mode when
                        // ArticleCodeInputSearch is on, otherwise Barcode.
                        articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Barcode;

                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp, false);
            }
        }
        #endregion

        #region Activity機能
        /// <summary>
        /// Activityの初期化
        /// </summary>
        protected override void ActivityInit()
        {
            // Base initialisation runs first, since helper.LoginStatus and SystemSettings are read
            // right after it.
            base.ActivityInit();
            try
            {
                // This full list is used here only for its count, to detect a system with a single
                // warehouse.
                List<Warehouse> allWarehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);

                // A role without ALLWH authority that has membership warehouses is limited to
                // those warehouses.
                if (!helper.LoginStatus.Account.Role.HasAuthority(AuthorityType.ALLWH) 
                    && helper.LoginStatus.Account.MembershipWarehouse.Count > 0) 
                {
                    warehouseList = helper.LoginStatus.Account.MembershipWarehouse;
                }
                else if (allWarehouseList.Count == 1
                    || (!helper.LoginStatus.Account.Role.HasAuthority(AuthorityType.ALLWH)
                        && helper.LoginStatus.Account.Warehouse.Code.CodeValue != ""))
                {
                    warehouseList = new List<Warehouse>();
                    warehouseList.Add(helper.LoginStatus.Warehouse.Clone() as Warehouse);

                    //初期表示でタッチイベントを抑止する
                    WarehouseDispLabel.Touch -= Warehouse_Touch;
                    // The different background marks the warehouse label as fixed. With a
                    // single-entry list, the category skip also goes back to the article step
                    // instead of the warehouse step.
                    WarehouseDispLabel.Background = GetDrawable(Resource.Drawable.form_kara_hosoi);
                }
                else 
                {
                    // In every other case the list comes from the API with both flags set.
                    warehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, true, true);
                }

                // The display always starts on the login warehouse, whichever list branch was
                // taken.
                WarehouseSpinner.Text = helper.LoginStatus.Warehouse.ToString();
                selectedWarehouse = helper.LoginStatus.Warehouse.Clone() as Warehouse;

                // Loaded once. Both the category dialog and the restored selectedCategoryIndex
                // index into this list.
                articleCategoryList = ZSAPIAccess.Article_GetCategoryList(helper.LoginStatus, true);

                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Barcode;

                // The screen opens on the article step, not the warehouse step.
                ArticleInputActivation();

                // resultDetail is only used as a holder for the article resolved by lookups. Its
                // Article is what the search filters on.
                resultDetail = new ArrivalResultSlipDetail();

            }
            catch (Exception exp)
            {
                // A failure during initialisation closes the screen once the error message is
                // handled.
                ExceptionHandling(exp, true);
            }
        }

        /// <summary>
        /// コントロールの背景・位置などの初期化
        /// </summary>
        protected override void SetControls()
        {
            // The layout must be inflated before any FindViewById below can return the views.
            SetContentView(Resource.Layout.StockSummarySearch);

            //Header
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            WarehouseTextView = FindViewById<TextView>(Resource.Id.WarehouseTextView);
            WarehouseSpinner = FindViewById<TextView>(Resource.Id.WarehouseSpinner);
            WarehouseDispLabel = FindViewById<TextView>(Resource.Id.WarehouseDispLabel);
            WarehouseChangeButton = FindViewById<ImageButton>(Resource.Id.WarehouseChangeButton);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleDispLabel = FindViewById<TextView>(Resource.Id.ArticleDispLabel);
            ArticleNameDispLabel = FindViewById<TextView>(Resource.Id.ArticleNameDispLabel);
            ArticleCategoryDispLabel = FindViewById<TextView>(Resource.Id.ArticleCategoryDispLabel);
            ArticleNameEdit = FindViewById<EditText>(Resource.Id.ArticleNameEdit);
            ArticleCategorySpinner = FindViewById<TextView>(Resource.Id.ArticleCategorySpinner);
            ArticleNameScanButton = FindViewById<ImageButton>(Resource.Id.ArticleNameScanButton);
            ArticleCategoryChangeButton = FindViewById<ImageButton>(Resource.Id.ArticleCategoryChangeButton);

            SearchButton = FindViewById<Button>(Resource.Id.SearchButton);

            //FooterMenu
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            ArticleCategoryTextView = FindViewById<TextView>(Resource.Id.ArticleCategoryTextView);

            // The category starts on the "not specified" item name, matching the blank
            // selectedCategory.
            ArticleCategorySpinner.Text = ItemName.Instance[Items.NotSpecified];

            // Handlers are attached only after every view field is assigned, because
            // SetEventHandler dereferences them all.
            SetEventHandler();
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);
            DispLabel();
        }

        /// <summary>
        /// コントロールのイベント設定
        /// </summary>
        private void SetEventHandler()
        {
            //エディット変更
            int[] txtlist = new int[]
            {
                Resource.Id.ArticleEdit,
                Resource.Id.ArticleNameEdit,
            };
            // The article edit and the name edit share the same text-changed and editor-action
            // wiring. The current activityStatus decides what each event means.
            foreach (int d in txtlist)
            {
                EditText edit = FindViewById<EditText>(d);
                edit.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    // isActivityStatusUpdate is true while an update is already running.
                    // Programmatic text changes, such as ArticleDispClear emptying ArticleEdit
                    // inside a handler, therefore do not re-enter ActivityStatusUpdate.
                    if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                edit.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
                {
                    // IME Done, IME Next and the device's ENT key all count as input complete. Any
                    // other action is left unhandled, so the default editor behaviour continues.
                    if ((e.ActionId == Android.Views.InputMethods.ImeAction.Done)
                        || (e.ActionId == Android.Views.InputMethods.ImeAction.Next)
                        || (BhtKey.IsENTKeyEvent(e.Event)))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else e.Handled = false;
                };
            }

            //スピナー
            WarehouseSpinner.Click += new EventHandler(Spinner_Click);
            WarehouseChangeButton.Click += new EventHandler(Spinner_Click);
            ArticleScanButton.Click += ScanButton_Clicked;
            ArticleNameScanButton.Click += ScanButton_Clicked;

            //表示ラベルのタッチ
            WarehouseDispLabel.Touch += Warehouse_Touch;
            ArticleDispLabel.Touch += Article_Touch;
            ArticleNameDispLabel.Touch += ArticleName_Touch; 
            ArticleCategoryDispLabel.Touch += ArticleCategory_Touch;

            //類選択
            ArticleCategorySpinner.Click += new EventHandler(Spinner_Click);
            ArticleCategoryChangeButton.Click += new EventHandler(Spinner_Click);

            SearchButton.Click += new EventHandler(SearchButton_Click);

            // Foorterボタン押下時
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Touching the header scroll area hides the soft keyboard of ArticleEdit.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// 検索ボタンクリック
        /// </summary>
        private async void SearchButton_Click(object sender, EventArgs e)
        {
            // This is an async void handler, so every failure must be caught here. Otherwise it
            // would not reach a caller.
            try
            {
                ((Button)sender).Enabled = false;

                // When the article field holds unresolved text, a lookup starts instead and this
                // click ends. The user presses search again once the article is shown.
                if (ArticleSearch()) return;

                DeviceService.Instance.BeepOK();

                // IsSelectMode is always set to true on this condition.
                StockSummarySearchCondition condition = new StockSummarySearchCondition();
                condition.IsSelectMode = true;


                // No warehouse code is set when the selected warehouse shows as the "not
                // specified" entry, so that case searches without a warehouse filter.
                if (selectedWarehouse.ToString().Equals(ItemName.Instance[Items.NotSpecified]) == false)
                {
                    condition.Warehouse.Code.CodeValue = selectedWarehouse.Code.CodeValue;
                }

                // The article filter is an exact barcode match and is applied only when a lookup
                // left an article with a barcode. An empty barcode means no article filter.
                if (resultDetail.Article.Barcode.CodeValue != "")
                {
                    condition.ArticleBarcodeEqual.CodeValue = resultDetail.Article.Barcode.CodeValue;
                }

                // The name is trimmed and matched partially. An empty or whitespace-only name adds
                // no name filter.
                if (ArticleNameEdit.Text.Trim() != "")
                {
                    condition.ArticleName = ArticleNameEdit.Text.Trim();
                    condition.ArticleNameWordType = InputWordType.PartialMatch;
                }

                if (selectedCategory.ToString().Equals(ItemName.Instance[Items.NotSpecified]))
                {
                    condition.ArticleCategory = new ArticleCategory();
                }
                else
                {
                    condition.ArticleCategory = selectedCategory;
                }

                // This flag is true only for the special "category not specified" search entry.
                // That entry differs from the plain NotSpecified item, which means no category
                // filter at all.
                condition.ArticleCategoryNotSpecified = selectedCategory.ToString().Equals(ItemName.Instance[Items.ArticleCategoryNotSpecifiedSearch]);

                // The search throws when nothing is found, so reaching the next line after a
                // failure is impossible. The check below is a guard on the list count.
                await stockSummarySearchAsync(condition);

                if(resultList.Count > 0)
                {
                   
                    // The result list goes through the shared DataStore under "Q_List" rather than
                    // in the Intent extras.
                    Framework.Application.Instance.DataStore[@"Q_List"] = resultList;

                    Intent intent = new Intent(this, typeof(StockSummaryListActivity));
                    // OnActivityResult has no case for RequestCode.Select, so returning from the
                    // list screen changes nothing here.
                    StartActivityForResult(intent, (int)RequestCode.Select);

                    // Zero resources suppress the open transition animation.
                    OverridePendingTransition(0, 0);

                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                ((Button)sender).Enabled = true;
            }
        }

        /// <summary>
        /// 倉庫ロケタッチイベント
        /// </summary>
        private void Warehouse_Touch(object sender, View.TouchEventArgs e)
        {
            // If ArticleSearch started a lookup, the user stays on the article step until it
            // finishes.
            if (ArticleSearch()) { return; }

            // Touch fires for every touch event (down, move, up), so the step is only switched
            // when it is not already active.
            if (activityStatus != ActivityStatus.WarehouseInput)
            {
                // The Handler is created on the UI thread. The 100 ms wait runs on the thread
                // pool, and the activation is posted back to the UI thread after the current touch
                // has been processed.
                Handler h = new Handler();
                Task.Run(async () =>
                {
                    await Task.Delay(100);
                    h.Post(new Java.Lang.Runnable(() =>
                    {
                        WarehouseInputActivation();
                    }));
                });
            }
        }

        /// <summary>
        /// 商品タッチイベント
        /// </summary>
        private void Article_Touch(object sender, View.TouchEventArgs e)
        {
            // Returning to the article step needs no ArticleSearch call, only a check that the
            // edit is not already focused.
            if (!ArticleEdit.HasFocus)
            {
                ArticleInputActivation();
            }
        }

        /// <summary>
        /// 商品名タッチイベント
        /// </summary>
        private void ArticleName_Touch(object sender, View.TouchEventArgs e)
        {
            // Any pending article text is resolved before moving to the name step. If a lookup
            // starts, the touch is ignored.
            if (ArticleSearch()) { return; }

            if (!ArticleNameEdit.HasFocus)
            {
                ArticleNameInputActivation();
            }
        }

        /// <summary>
        /// 類タッチイベント
        /// </summary>
        private void ArticleCategory_Touch(object sender, View.TouchEventArgs e)
        {
            // This follows the same pattern as Warehouse_Touch: resolve the article first, then
            // activate the step on the UI thread after a 100 ms delay.
            if (ArticleSearch()) { return; }

            if (activityStatus != ActivityStatus.ArticleCategoryInput)
            {
                Handler h = new Handler();
                Task.Run(async () =>
                {
                    await Task.Delay(100);
                    h.Post(new Java.Lang.Runnable(() =>
                    {
                        ArticleCategoryInputActivation();
                    }));
                });
            }
        }

        /// <summary>
        /// 検索ボタン押下時の入力のチェック
        /// </summary>
        /// <returns></returns>
        private bool ArticleSearch()
        {
            // Returns true when a lookup was started, which tells the caller to abandon its own
            // action.
            bool flg = false;
            // This only acts while the article step is active. In the other steps the article was
            // already handled when the step was left.
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                if (ArticleEdit.Text != "")
                {
                    // Example: with ArticleCodeInputSearch off and articleKeycode_BAK holding the
                    // last resolved barcode, unchanged text returns false. Text the user edited to
                    // anything else starts a lookup.
                    if(ArticleEdit.Text != (helper.SystemSettings.ArticleCodeInputSearch ? articleCode_BAK : articleKeycode_BAK))
                    {
                        // ArticleInputProcess is async void, so this returns before the lookup
                        // finishes. The caller does not wait for it.
                        ArticleInputProcess(ArticleEdit.Text, "");
                        flg = true;   // 商品検索で戻ってきたらそこで終了させる
                    }
                }
                else { ArticleDispClear(); }
            }

            return flg;
        }

        /// <summary>
        /// スピナークリック時のイベント
        /// </summary>
        private void Spinner_Click(object sender, EventArgs e)
        {
            // Only one of the two branches can match. In the article and name steps a spinner
            // click does nothing.
            if (activityStatus == ActivityStatus.WarehouseInput)
            {
                Warehouse_ShowList();
            }

            if (activityStatus == ActivityStatus.ArticleCategoryInput)
            {
                ArticleCategory_ShowList();
            }
        }

        /// <summary>
        /// ヘッダスクロールViewのタッチ
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // The keyboard is hidden using ArticleEdit's window even when the name edit has focus.
            HideKeyboard(ArticleEdit);
        }

        /// <summary>
        /// 商品入力決定処理
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        /// <returns></returns>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // The input mode before the lookup is kept so a failed lookup can put it back.
            CommonInfo.InputMode articleInputModeBefore;
            try
            {
                // The OK beep is skipped when the base's scanned flag is set.
                if (!scanned) DeviceService.Instance.BeepOK();

                // Empty input is not an error. It clears the article and moves to the name step,
                // so the search runs without an article filter.
                if (string.IsNullOrEmpty(inputData))
                {
                    ArticleDispClear();
                    ArticleNameInputActivation();
                }
                else
                {
                    articleInputModeBefore = articleInputMode;
                    // The callback receives false when the lookup failed. Its body then restores
                    // the mode and clears the field, but still runs the checks below.
                    await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                    {
                        if (!result)
                        {
                            articleInputMode = articleInputModeBefore;
                            ArticleDispClear();
                            ArticleEdit.RequestFocus();  // テキスト入力時にフォーカスを失う可能性もあるのでここで制御
                        }

                        // When TransitionKeyCodeInput reports true, the screen stays on the
                        // article step.
                        if (TransitionKeyCodeInput()) return; //キーで取得時は遷移しない
                        // Only a single resolved article with a barcode advances the flow.
                        // setQrGs1Data leaves a blank Article for multiple matches, which stops
                        // here.
                        if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                        {
                            //戻ってきたときの比較用
                            articleKeycode_BAK = resultDetail.Article.Barcode.CodeValue;
                            articleCode_BAK = GetArticleCode();
                            
                            // This uses the same code/barcode layout as DispArticle, decided by
                            // ArticleCodeInputSearch.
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

                            ArticleNameInputActivation();
                        }
                    });
                }

                //次へボタンタップ可とする  
                isEnabledNextEvent(true);
            }
            catch (Exception exp)
            {
                // Any lookup failure leaves the field empty with focus on it, ready for the next
                // scan or entry.
                ArticleDispClear();
                ArticleEdit.RequestFocus();  // テキスト入力時にフォーカスを失う可能性もあるのでここで制御
                ExceptionHandling(exp);
            }
        }

        /// <summary>
        /// QR_GS1データ商品選択処理時共通
        /// </summary>
        /// <param name="qrGs1Data"></param>
        /// <param name="inputMode"></param>
        /// <param name="checkLot"></param>
        /// <param name="afterSetData"></param>
        protected override void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, CommonInfo.InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // The barcode part of the QR/GS1 data is looked up with the input mode converted to
            // the Maui enum.
            List<Article> articles = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), helper.SystemSettings);

            // With no match, the article is blanked before throwing, so nothing stale stays in
            // resultDetail. The ErrCode name in the message lets ExceptionHandling show the mapped
            // text.
            if (articles.Count == 0)
            {
                resultDetail.Article = new Article();

                throw new Exception(ErrCode.ERR000012.ToString());
            }

            // ArticleSearchCount records the number of matches for the base class.
            ArticleSearchCount = articles.Count;

            // Exactly one match is stored. Two or more leave a blank Article, so
            // ArticleInputProcess does not treat the input as resolved.
            if (articles.Count == 1)
            {
                resultDetail.Article = articles[0];
            }
            else
            {
                resultDetail.Article = new Article();
            }

            // The raw barcode is kept only in ITF/JAN mode. EnableControls uses a non-empty value
            // to show ArticleCodeLabel even when DisplayArticleCode is off.
            if (inputMode == CommonInfo.InputMode.ITFJAN_BarCord)
            {
                ArticleInputITFJANbowlData = qrGs1Data.barcode;
            }
            else
            {
                ArticleInputITFJANbowlData = "";
            }

            // afterSetData(true) is reached only when at least one article matched.
            afterSetData(true);
        }

        /// <summary>
        /// 切替ボタンクリック時のイベント
        /// 倉庫入力：変更
        /// 商品入力：入力切替
        /// 類入力：変更
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // In the article-name step, the Switch button has no action.
            if (activityStatus == ActivityStatus.WarehouseInput)
            {
                Warehouse_ShowList();
            }
            else if (activityStatus == ActivityStatus.ArticleInput)
            {
                // In the article step, Switch cycles the input mode through the state machine.
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.ArticleCategoryInput)
            {
                ArticleCategory_ShowList();
            }
        }

        /// <summary>
        /// 戻るボタンクリック時のイベント
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Every *InputOperation handler treats EL_BACK as finishing the activity, whatever
            // step is active.
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// スキップボタンクリック時のイベント
        /// 倉庫入力：商品入力
        /// 商品入力：商品名
        /// 商品名入力：類入力
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // What skip does depends on the step: warehouse goes to article, article goes to name,
            // name goes to category, and category goes back to warehouse or article.
            ActivityStatusUpdate(EL_SKIP);
        }

        /// <summary>
        /// 画面の状態を更新
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag covers the whole dispatch, so TextChanged raised by handler code does
                // not nest a second update. The finally block clears it even if a handler throws.
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.WarehouseInput:
                        WarehouseInputOperation(element);
                        break;
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.ArticleNameInput:
                        ArticleNameInputOperation(element);
                        break;
                    case ActivityStatus.ArticleCategoryInput:
                        ArticleCategoryInputOperation(element);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp);
            }
            finally
            {
                isActivityStatusUpdate= false;
            }
        }

        /// <summary>
        /// 倉庫入力を活性化
        /// </summary>
        private void WarehouseInputActivation()
        {
            // The status is set before EnableControls, which picks every visibility from it.
            activityStatus = ActivityStatus.WarehouseInput;
            EnableControls(activityStatus);
            WarehouseSetFocus(); //フォーカスを倉庫ボタンに当てる
        }

        /// <summary>
        /// 商品入力を活性化
        /// </summary>
        private void ArticleInputActivation()
        {
            // CodeInputAlloweBarcode is not kept when the article step is re-entered. It falls
            // back to the configured default mode.
            if (articleInputMode == CommonInfo.InputMode.CodeInputAlloweBarcode)
            {
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Barcode;
            }
            activityStatus = ActivityStatus.ArticleInput;
            // Focus goes to the edit and the caret to its end, so the user can keep typing or
            // overwrite.
            SetFocusAndHydeKeyboard(ArticleEdit);  // フォーカスを当てる
            ArticleEdit.SetSelection(ArticleEdit.Text.Length);
            EnableControls(activityStatus);

            // 商品入力方法の変更時に実施
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }

        /// <summary>
        /// 商品名入力を活性化
        /// </summary>
        private void ArticleNameInputActivation()
        {
            activityStatus = ActivityStatus.ArticleNameInput;
            // The name edit gets focus with the caret at the end of any text already typed.
            SetFocusAndHydeKeyboard(ArticleNameEdit);  // フォーカスを当てる
            ArticleNameEdit.SetSelection(ArticleNameEdit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 商品類入力を活性化
        /// </summary>
        private void ArticleCategoryInputActivation()
        {
            activityStatus = ActivityStatus.ArticleCategoryInput;
            EnableControls(activityStatus);
            // Focus goes to the category change button, since this step has no text field.
            ArticleCategorySetFocus(); //フォーカスを種類ボタンに当てる
        }

        /// <summary>
        /// 倉庫入力時の各ボタンイベント
        /// </summary>
        /// <param name="element"></param>
        private void WarehouseInputOperation(string element)
        {
            try
            {
                // 「入力」「スキップ」の場合は、多重押下を防止する
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // When isEnabledNextEvent(false) reports false, a repeated input complete or
                    // skip is dropped.
                    if (!isEnabledNextEvent(false)) return;
                }
                // Only skip and back are handled. Scans and input complete have no effect in the
                // warehouse step.
                switch (element)
                {
                    case EL_SKIP:           // スキップ時
                        DeviceService.Instance.BeepOK();
                        ArticleInputActivation();
                        break;
                    case EL_BACK:           // 戻る
                        Finish();
                        break;

                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp);
            }
        }

        /// <summary>
        /// 商品入力時の各ボタンイベント
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // 「入力」「スキップ」の場合は、多重押下を防止する
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:    // テキストの変更
                        // Without a hardware scanner, the camera scan button is shown only while
                        // the article field is empty.
                        if (!DeviceHasScanner)
                        {
                            ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN: //スキャン成功
                        // scanData and barcordType were just stored by AfterScan.
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:     // 決定ボタン押下時
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;
                    case EL_INPUT_CHANGE:   // 入力切替ボタン押下時
                        // The mode is cycled by converting to the Maui enum and back.
                        // DisplayArticleCode is passed so the cycle can depend on it.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        break;
                    case EL_SKIP:           // スキップ時
                        DeviceService.Instance.BeepOK();
                        // Skipping with empty or changed text clears the article, so a value that
                        // was never looked up is not kept. An unchanged resolved article is kept.
                        if (ArticleEdit.Text == ""
                            || ArticleEdit.Text != (helper.SystemSettings.ArticleCodeInputSearch ? articleCode_BAK : articleKeycode_BAK))
                        {
                            ArticleDispClear();
                        }
                        ArticleNameInputActivation();
                        break;
                    case EL_BACK:
                        Finish();
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp);
            }
        }

        /// <summary>
        /// 商品名入力時の各ボタンイベント
        /// </summary>
        /// <param name="element"></param>
        private void ArticleNameInputOperation(string element)
        {
            try
            {
                // 「入力」「スキップ」の場合は、多重押下を防止する
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:    // テキストの変更
                        if (!DeviceHasScanner)
                        {
                            // Without a hardware scanner, the camera scan button is shown only
                            // while the article-name field is empty.
                            ArticleNameScanButton.Visibility = getVisibility(ArticleNameEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN: //スキャン成功
                        // A scan in the name step puts the raw scanned text in the name field and
                        // moves on. No lookup is done.
                        ArticleNameEdit.Text = scanData;
                        ArticleCategoryInputActivation();
                        break;
                    case EL_INPUT_COMP:     // 決定ボタン押下時
                        // Input complete and skip both move on to the category step and both keep
                        // the name text. Skip does not clear it.
                        DeviceService.Instance.BeepOK();
                        ArticleCategoryInputActivation();
                        break;
                    case EL_SKIP:           // スキップボタン押下時
                        DeviceService.Instance.BeepOK();
                        ArticleCategoryInputActivation();
                        break;
                    case EL_BACK:
                        Finish();
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp);
            }
        }

        /// <summary>
        /// 商品類入力時の各ボタンイベント
        /// </summary>
        /// <param name="element"></param>
        private void ArticleCategoryInputOperation(string element)
        {
            try
            {
                // 「入力」「スキップ」の場合は、多重押下を防止する
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }
                switch (element)
                {
                    case EL_BACK:
                        Finish();
                        break;
                    // Skip wraps around to the warehouse step only when there is more than one
                    // warehouse to choose. Otherwise it goes back to the article step.
                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();

                        if(warehouseList.Count > 1)
                        {
                            WarehouseInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandling(exp);
            }
        }

        /// <summary>
        /// スキャン成功時のイベント
        /// </summary>
        /// <param name="inputData"></param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // Input、InputComplete、Switch、Skip、Back
            scanData = inputData;
            // The scan is stored before dispatch because the handlers read scanData and
            // barcordType. In the warehouse and category steps a scan is ignored.
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// メッセージ表示領域
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"></param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            //ベースのエラーメッセージ処理を実施
            string titileMessage = "エラー";
            // "エラー" is the default title, which GetErrorMessage may replace.
            string errMessage = "";
            // When the base does not recognise the exception, the inner exception's message is
            // preferred over the outer one, followed by any text errMessage already held.
            if (!GetErrorMessage(ex, ref titileMessage, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // エラーコード
            ErrInfo err = new ErrInfo();
            // setQrGs1Data and stockSummarySearchAsync throw with an ErrCode name as the message.
            // When ErrInfo.Code returns a code other than None, its text from err.Message replaces
            // the raw message.
            ErrCode code = ErrInfo.Code(errMessage);
            if (code != ErrCode.None)
            {
                errMessage = err.Message(code);
            }

            ShowErrorMessage(titileMessage, errMessage, () =>
            {
                // Either of the two session messages (multiple logins, or logged out from another
                // terminal) finishes this screen and opens LogoutActivity, whatever closePage
                // says.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();

                    Intent intent = new Intent(this, typeof(Xamarin.Droid.Activity.Login.LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    this.Finish();
                }
            });
        }

        /// <summary>
        /// キーコードの制御
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1, F2 and F4 act as the Back, Switch and Skip footer buttons. They fire only while
            // the button is visible.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    // These keys are always consumed, even when their button is hidden, so they
                    // never reach the base handler.
                    return true;

                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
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
            // All other keys go to the base class.
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// 各ラベルの設定
        /// </summary>
        private void DispLabel()
        {
            // Titles come from ItemName, so they follow the configured item names instead of fixed
            // text.
            WarehouseTextView.Text = ItemName.Instance[Items.Warehouse];
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            ArticleCategoryTextView.Text = ItemName.Instance[Items.ArticleCategory];
        }

        /// <summary>
        /// 商品の表示
        /// </summary>
        private void DispArticle()
        {
            // With ArticleCodeInputSearch on, the edit holds the article code and the label holds
            // the barcode. With it off, the two are swapped.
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
        /// 商品のクリア
        /// </summary>
        private void ArticleDispClear()
        {
            // A blank Article means "no article filter" to the search. The edit, ITF/JAN data and
            // both *_BAK values are cleared with it so they stay consistent.
            resultDetail.Article = new Article();
            ArticleEdit.Text = "";
            ArticleInputITFJANbowlData = "";
            // The label gets a single ideographic space (U+3000), not an empty string.
            ArticleCodeLabel.Text = "\u3000";
            articleKeycode_BAK = "";
            articleCode_BAK = "";
        }

        /// <summary>
        /// コントロールの表示・非表示・背景色を設定
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(ActivityStatus status)
        {
            //ラベル類
            WarehouseDispLabel.Text = WarehouseSpinner.Text;
            // Labels are copied from the inputs on every step change, so a step that was left
            // shows its latest value.
            ArticleDispLabel.Text = ArticleEdit.Text;
            ArticleNameDispLabel.Text = ArticleNameEdit.Text;
            ArticleCategoryDispLabel.Text = ArticleCategorySpinner.Text;

            // The input-mode label appears only in the article step.
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput); //入力モードラベルは商品入力時のみ表示
            //jan未登録品はラベルを非表示とする
            if (helper.SystemSettings.DisplayArticleCode)
            {
                // With DisplayArticleCode on, the code label shows whenever the article step is
                // not active. With it off, it shows only for ITF/JAN input and is otherwise gone.
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            else
            {
                if (ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
            }

            //フッターメニュー
            if (status == ActivityStatus.ArticleInput)
            {
                SwitchTextView.Text = "入力切替";
                SwitchImageView.SetImageResource(Resource.Drawable.switch_display_menu);
                SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
                SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            }
            else if (status == ActivityStatus.WarehouseInput || status == ActivityStatus.ArticleCategoryInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.standard_menu);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }

            // Skip is shown in every step.
            SkipImageView.Visibility = getVisibility(true, true);
            SkipTextView.Visibility = getVisibility(true, true);

            // Devices with a hardware scanner never show the camera scan buttons. Other devices
            // show each button only in its own step.
            if (DeviceHasScanner)
            {
                ArticleScanButton.Visibility = ViewStates.Gone;
                ArticleNameScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                ArticleNameScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleNameInput);
            }

            // Each input control is visible only in its step, and its display label only in every
            // other step. Exactly one of each pair is shown at a time.
            WarehouseChangeButton.Visibility = getVisibility(status == ActivityStatus.WarehouseInput);
            ArticleCategoryChangeButton.Visibility = getVisibility(status == ActivityStatus.ArticleCategoryInput);

            WarehouseSpinner.Visibility = getVisibility(status == ActivityStatus.WarehouseInput);
            WarehouseDispLabel.Visibility = getVisibility(status != ActivityStatus.WarehouseInput);
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            ArticleNameEdit.Visibility = getVisibility(status == ActivityStatus.ArticleNameInput);
            ArticleNameDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleNameInput);
            ArticleCategorySpinner.Visibility = getVisibility(status == ActivityStatus.ArticleCategoryInput);
            ArticleCategoryDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleCategoryInput);

            BackTextView.Text = "メニュー";
        }
        protected override int getScannerTargetItem()
        {
            // Returns 4 for CodeInputAlloweBarcode mode or the name step, 3 for Code mode, 2 for
            // any other article mode, and 0 for the warehouse and category steps.
            int retVal = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.CodeInputAlloweBarcode)
                    {
                        retVal = 4;
                    }
                    else if (articleInputMode == CommonInfo.InputMode.Code)
                    {
                        retVal = 3;
                    }
                    else
                    {
                        retVal = 2;
                    }
                    break;
                case ActivityStatus.ArticleNameInput:
                    retVal = 4;
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// 在庫照会検索
        /// </summary>
        private async Task stockSummarySearchAsync(StockSummarySearchCondition condition)
        {
            // A spinner progress dialog that cannot be cancelled covers the search. The finally
            // block dismisses it on success and on failure.
            ProgressDialog _dlg = new ProgressDialog(this, Resource.Style.AlertDialogCustom);
            try
            {
                _dlg.SetTitle("検索処理中");
                _dlg.SetMessage("しばらくお待ちください。");
                _dlg.Indeterminate = false;
                _dlg.SetProgressStyle(ProgressDialogStyle.Spinner);
                _dlg.IncrementProgressBy(0);
                _dlg.SetCancelable(false);
                _dlg.Show();

                // The API call runs on the thread pool so the UI thread stays free while the
                // dialog shows.
                await Task.Run(() =>
                {
                    // MaxRecordCount is set to 301 on the caller's condition object before the
                    // call.
                    condition.MaxRecordCount = 301;
                    StockSummarySearchResult res = ZSAPIAccess.Stock_SearchSummary(helper.LoginStatus, condition);
                    // A null result or zero hits throws ERR000073. resultList then keeps its
                    // previous contents and the exception surfaces through the await.
                    if (res == null || res.ResultCount == 0)
                    {
                        throw new Exception(ErrCode.ERR000073.ToString());   // 在庫がありませんでした。
                    }
                    // resultList is assigned on the worker thread and read by SearchButton_Click
                    // after the await.
                    resultList = res.Results;
                    return;
                }
                );
            }
            catch (Exception exp)
            {
                // Rethrown so SearchButton_Click's catch reports the error through
                // ExceptionHandling.
                throw exp;
            }
            finally
            {
                _dlg.Dismiss();
            }
        }

        /// <summary>
        /// 倉庫に入力フォーカスを当てる
        /// </summary>
        private void WarehouseSetFocus()
        {
            // The soft keyboard is hidden only when some view holds focus, since its window token
            // is needed.
            if (CurrentFocus != null)
            {
                Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);  // キーボードを表示させない
            }
            // 物理キーが有る場合は キーレイアウトのモードキーを使用するので、商品名のボタンを押下しない
            if (DeviceHasHardwareKeyboard)
            {
                //2020年6月現在、RequestFocusを使用するとあとで追加した”商品類名”が移動する不具合が発生するためRequestFocusFromTouchを使用する
                //（Xamarinのバグの可能性あり。AndroidのバージョンUPでの改善に期待する）
                WarehouseChangeButton.RequestFocusFromTouch();
            }
            else
            {
                // Without a hardware keyboard, plain RequestFocus is used.
                WarehouseChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// 商品類名に入力フォーカスを当てる
        /// </summary>
        private void ArticleCategorySetFocus()
        {
            // This mirrors WarehouseSetFocus for the category change button.
            if (CurrentFocus != null)
            {
                Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);  // キーボードを表示させない
            }
            // 物理キーが有る場合は キーレイアウトのモードキーを使用するので、商品類名のボタンを押下しない
            if (DeviceHasHardwareKeyboard)
            {
                //2020年6月現在、RequestFocusを使用するとあとで追加した”商品類名”が移動する不具合が発生するためRequestFocusFromTouchを使用する
                //（Xamarinのバグの可能性あり。AndroidのバージョンUPでの改善に期待する）
                ArticleCategoryChangeButton.RequestFocusFromTouch();
            }
            else
            {
                ArticleCategoryChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// 倉庫リストの表示
        /// </summary>
        private void Warehouse_ShowList()
        {
            // Dialog rows follow warehouseList order, so the clicked row index can index
            // warehouseList directly in Warehouse_Selected.
            List<string> list = new List<string>();
            warehouseList.ForEach(w => { list.Add(w.ToString()); });
            string[] items = list.ToArray();

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialogCustom);
            builder.SetTitle("倉庫を選択して下さい");
            builder.SetItems(items, (send, e) =>
            {
                Warehouse_Selected(send, e);
            });
            // Cancel closes the dialog and leaves both the selection and the current step
            // unchanged.
            builder.SetNegativeButton("キャンセル", (s, a) =>
            {
            });

            //select dialog
            var dialog = builder.Create();
            dialog.ListView.Divider = GetDrawable(Resource.Color.light_blue);
            dialog.ListView.DividerHeight = 1;
            // ShowEvent styles only the rows laid out when the dialog appears, since ListView
            // children cover the visible rows.
            dialog.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < dialog.ListView.ChildCount; i++)
                    dialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.css_select);
            };

            dialog.Show();
        }

        /// <summary>
        /// 倉庫リストの選択処理
        /// </summary>
        private void Warehouse_Selected(object sender, DialogClickEventArgs e)
        {
            // e.Which is the clicked row, which matches the warehouseList index.
            selectedWarehouse = warehouseList[e.Which];
            selectedWarehouseIndex = e.Which;
            WarehouseSpinner.Text = selectedWarehouse.ToString();

            // Picking a warehouse moves straight on to the article step.
            ArticleInputActivation();

        }

        protected void ArticleCategory_ShowList()
        {
            List<string> list = new List<string>();
            // Rows follow articleCategoryList order, which ArticleCategory_Selected relies on when
            // it uses e.Which.
            articleCategoryList.ForEach(w => { list.Add(w.ToString()); });
            string[] items = list.ToArray();

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialogCustom);
            builder.SetTitle(ItemName.Instance[Items.ArticleCategory] + "を選択");
            builder.SetItems(items, (send, e) =>
            {
                ArticleCategory_Selected(send, e);
            });
            builder.SetNegativeButton("キャンセル", (s, a) =>
            {
            });


            //select dialog
            var dialog = builder.Create();
            dialog.ListView.Divider = GetDrawable(Resource.Color.light_blue);
            dialog.ListView.DividerHeight = 1;
            dialog.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < dialog.ListView.ChildCount; i++)
                    dialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.css_select);
            };

            dialog.Show();
        }

        /// <summary>
        /// 類リストの選択処理
        /// </summary>
        protected void ArticleCategory_Selected(object send, DialogClickEventArgs e)
        {
            // Picking a category does not change the step. The user stays in the category step
            // until skip or back.
            selectedCategory = articleCategoryList[e.Which];
            selectedCategoryIndex = e.Which;
            ArticleCategorySpinner.Text = selectedCategory.ToString();
        }

        #region 画面再起動時の値復元
        /// <summary>
        /// 画面破棄時の値設定
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // The step is stored as an int, so the ActivityStatus member order must stay stable.
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            // The display labels are saved instead of the edits, since EnableControls keeps them
            // equal whenever a step is left. The warehouse is not saved.
            savedInstanceState.PutString(STATE_ArticleDispLabel, ArticleDispLabel.Text);
            savedInstanceState.PutString(STATE_ArticleNameDispLabel, ArticleNameDispLabel.Text);
            savedInstanceState.PutInt(STATE_SelectedCategoryIndex, selectedCategoryIndex);
        }

        /// <summary>
        /// 画面復元時の値設定
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Each Get falls back to the current value when the key is missing.
            ActivityStatus status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);

            // The saved label texts go back into the edits, to be redisplayed by the activation
            // below.
            ArticleEdit.Text = savedInstanceState.GetString(STATE_ArticleDispLabel, ArticleDispLabel.Text);
            ArticleNameEdit.Text = savedInstanceState.GetString(STATE_ArticleNameDispLabel, ArticleNameDispLabel.Text);
            selectedCategoryIndex = savedInstanceState.GetInt(STATE_SelectedCategoryIndex, selectedCategoryIndex);
            // This indexes articleCategoryList, so the list must already be loaded by
            // ActivityInit.
            selectedCategory = articleCategoryList[selectedCategoryIndex];
            ArticleCategorySpinner.Text = selectedCategory.ToString();

            // Outside the article step, the saved text is re-resolved to an article. In the
            // article step it stays as typed for ArticleSearch to resolve later.
            if (status != ActivityStatus.ArticleInput && ArticleEdit.Text != "")
            {
                SetArticleSelectFix(ArticleEdit.Text);
                DispArticle();
            }
            // WarehouseInput has no case, so a saved warehouse step is not reactivated here.
            switch (status)
            {
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;
                case ActivityStatus.ArticleNameInput:
                    ArticleNameInputActivation();
                    break;
                case ActivityStatus.ArticleCategoryInput:
                    ArticleCategoryInputActivation();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 部品の列挙型
        /// <summary>
        /// 画面のステータス 
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// Saved to the instance state as an int, so reordering these members would change what
            /// a saved state restores.
            /// </summary>
            WarehouseInput,
            ArticleInput,
            ArticleNameInput,
            ArticleCategoryInput
        }
        #endregion
        #endregion
    }

}
