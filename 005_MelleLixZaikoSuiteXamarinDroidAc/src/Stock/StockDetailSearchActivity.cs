/*
 * Collects stock search conditions (warehouse, article, partial article name and article
 * category), runs the stock search through ZSAPIAccess and opens StockDetailActivity with the
 * result. ActivityInit loads the warehouse and category choices, and the two dialog methods change
 * the current selections. SearchButton_Click turns those selections and the text fields into a
 * StockSearchCondition and passes the condition and result on through
 * Framework.Application.Instance.DataStore. The reference type read from the intent decides
 * whether the detail screen browses or selects a stock for a status change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Framework.Definition;

using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    /// <summary>
    /// 在庫参照（明細）の検索画面
    /// 倉庫・品目・品名・品目分類で在庫を検索し、在庫参照（明細）画面に結果を渡す。
    /// 在庫状態変更から開いたときは、明細画面で選んだ在庫が在庫状態変更画面へ進む。
    /// 画面は品目別在庫参照(StockSummarySearch)のレイアウトを使う。
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class StockDetailSearchActivity : AbstractActivity
    {
        #region "制御変数"

        private TextView WarehouseSpinner;
        private TextView WarehouseDispLabel;
        private ImageButton WarehouseChangeButton;
        private EditText ArticleEdit;
        private TextView ArticleDispLabel;
        private ImageButton ArticleScanButton;
        private EditText ArticleNameEdit;
        private TextView ArticleCategorySpinner;
        private Button SearchButton;
        private ImageView BackImageView;
        private TextView BackTextView;

        #endregion

        /// <summary>検索用途</summary>
        private ReferenceType referenceType = ReferenceType.Normal;

        /// <summary>選択できる倉庫(先頭は全倉庫)</summary>
        private List<Warehouse> warehouseList = new List<Warehouse>();
        /// <summary>
        /// Current warehouse choice. After ActivityInit it is always an element of warehouseList,
        /// and a clone of it goes into each search condition.
        /// </summary>
        private Warehouse selectedWarehouse = new Warehouse();

        /// <summary>品目分類の一覧(先頭は指定なし)と選択中の分類</summary>
        private List<ArticleCategory> articleCategoryList = new List<ArticleCategory>();
        /// <summary>
        /// Current category choice. When its display text equals the Not-specified label, the
        /// search does not filter by category.
        /// </summary>
        private ArticleCategory selectedCategory = new ArticleCategory();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The caller passes a ReferenceType under the Intent_SlipType key, and the screen
            // behaves as Normal when the extra is absent. It is read before base.OnCreate so it is
            // already set for anything the base class runs during creation.
            referenceType = (ReferenceType)this.Intent.GetIntExtra(Intent_SlipType, (int)ReferenceType.Normal);
            base.OnCreate(savedInstanceState);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.StockSummarySearch);

            WarehouseSpinner = FindViewById<TextView>(Resource.Id.WarehouseSpinner);
            WarehouseDispLabel = FindViewById<TextView>(Resource.Id.WarehouseDispLabel);
            WarehouseChangeButton = FindViewById<ImageButton>(Resource.Id.WarehouseChangeButton);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<TextView>(Resource.Id.ArticleDispLabel);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            ArticleNameEdit = FindViewById<EditText>(Resource.Id.ArticleNameEdit);
            ArticleCategorySpinner = FindViewById<TextView>(Resource.Id.ArticleCategorySpinner);
            SearchButton = FindViewById<Button>(Resource.Id.SearchButton);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);

            // 入力切替・スキップはこの画面では使わない
            foreach (int id in new[] { Resource.Id.ArticleNameDispLabel, Resource.Id.ArticleNameScanButton, Resource.Id.ArticleCategoryDispLabel,
                Resource.Id.ArticleInputModeLabel, Resource.Id.ArticleCodeLabel, Resource.Id.SwitchImageView, Resource.Id.SwitchTextView,
                Resource.Id.SkipImageView, Resource.Id.SkipTextView })
            {
                var view = FindViewById(id);
                // The shared layout may lack some of these ids, and FindViewById returns null for
                // those, so a missing view is skipped instead of throwing.
                if (view != null)
                {
                    view.Visibility = ViewStates.Gone;
                }
            }
            WarehouseDispLabel.Visibility = ViewStates.Gone;
            ArticleDispLabel.Visibility = ViewStates.Gone;
            ArticleScanButton.Visibility = getVisibility(!DeviceHasScanner);

            WarehouseSpinner.Click += (s, e) => Warehouse_ShowList();
            WarehouseChangeButton.Click += (s, e) => Warehouse_ShowList();
            ArticleCategorySpinner.Click += (s, e) => ArticleCategory_ShowList();
            FindViewById<ImageButton>(Resource.Id.ArticleCategoryChangeButton).Click += (s, e) => ArticleCategory_ShowList();
            ArticleScanButton.Click += ScanButton_Clicked;
            SearchButton.Click += SearchButton_Click;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            ArticleEdit.EditorAction += (s, e) =>
            {
                // The soft keyboard's Done or Next action, or a hardware ENT press (e.Event is
                // null for IME actions), starts the search. Anything else, including the ENT key
                // release, is left unhandled so default processing continues.
                if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                {
                    SearchButton.PerformClick();
                }
                else
                {
                    e.Handled = false;
                }
            };
        }

        protected override void ActivityInit()
        {
            // 倉庫の一覧(先頭は全倉庫)。初期値はログイン倉庫
            warehouseList = new List<Warehouse> { new Warehouse() };
            // Index 0 holds a new Warehouse placeholder ahead of the API's warehouses, which makes
            // it the fallback choice.
            warehouseList.AddRange(ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, true, false));
            // Preselects the warehouse whose code equals the login warehouse's code. When none
            // matches, the placeholder at index 0 is used.
            selectedWarehouse = warehouseList.FirstOrDefault(w => w.Code.CodeValue == helper.LoginStatus.Warehouse.Code.CodeValue) ?? warehouseList[0];
            DispWarehouse();

            articleCategoryList = ZSAPIAccess.Article_GetCategoryList(helper.LoginStatus, true);
            ArticleCategorySpinner.Text = ItemName.Instance[Items.NotSpecified];
            // The setting decides whether typed article text is looked up as an article code or as
            // a key code. The chosen mode is passed to ArticleInputAsync on every search.
            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleKeyCode;
            resultDetail = new DataModel.Slip.ResultSlipDetail();

            SetFocusAndHydeKeyboard(ArticleEdit);
        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // A scan fills the article field and runs the same search as the button; barType is
            // not used here.
            ArticleEdit.Text = inputData;
            SearchButton.PerformClick();
        }

        protected override int getScannerTargetItem()
        {
            return (int)CommonInfo.ScannerTargetItem.Keycode;
        }

        /// <summary>
        /// 検索して在庫参照（明細）画面へ
        /// </summary>
        private async void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled during the awaits so a second tap or scan cannot start an overlapping
                // search. The finally block re-enables it, including after the early return below.
                SearchButton.Enabled = false;

                // 品目は入力モードに従って品目を引き、そのキーコードで検索する
                resultDetail = new DataModel.Slip.ResultSlipDetail();
                // Blank article text skips the lookup and leaves resultDetail.Article null, so the
                // condition below gets an ArticleBarcode built from an empty string.
                if (ArticleEdit.Text.Trim() != "")
                {
                    await ArticleInputAsync(ArticleEdit.Text.Trim(), articleInputMode, "", result => { });
                    // The search goes on only when the lookup left an article with a non-empty
                    // barcode. Otherwise the method returns without searching and without showing
                    // an error.
                    if (resultDetail.Article == null || resultDetail.Article.Barcode.CodeValue == "")
                    {
                        return; // 候補が複数なら品目選択画面で選ぶ
                    }
                }

                StockSearchCondition condition = new StockSearchCondition();
                condition.Warehouse = selectedWarehouse.Clone() as Warehouse;
                condition.ArticleBarcodeEqual = new ArticleBarcode(resultDetail.Article?.Barcode.CodeValue ?? "");
                if (ArticleNameEdit.Text.Trim() != "")
                {
                    condition.ArticleName = ArticleNameEdit.Text.Trim();
                    condition.ArticleNameWordType = InputWordType.PartialMatch;
                }
                // 「指定なし」を選んだときは品目分類で絞らない
                if (!selectedCategory.ToString().Equals(ItemName.Instance[Items.NotSpecified]))
                {
                    condition.ArticleCategory = selectedCategory;
                }
                condition.MaxRecordCount = 301;

                // Task.Run keeps the blocking API call off the UI thread.
                StockSearchResult result = await Task.Run(() => ZSAPIAccess.Stock_Search(helper.LoginStatus, condition, helper.SystemSettings));
                if (result == null || result.ResultCount == 0)
                {
                    // The error code travels as the exception message. Unless GetErrorMessage
                    // handles the exception, ExceptionHandling feeds that text to ErrInfo.Code and
                    // shows ErrInfo's message for a recognized code.
                    throw new Exception(ErrCode.ERR000073.ToString());
                }

                DeviceService.Instance.BeepOK();
                // Hands the search over through shared DataStore entries: Q_Article is cleared,
                // and the condition and result are stored for the next screen.
                Framework.Application.Instance.DataStore["Q_Article"] = null;
                Framework.Application.Instance.DataStore["Q_StockSerchCondition"] = condition;
                Framework.Application.Instance.DataStore["Q_StockList"] = result;

                // General makes the detail screen select a stock for the status change; every
                // other value opens it for browsing.
                var mode = referenceType == ReferenceType.General ? StockDetailActivity.Mode.SelectGeneralChange : StockDetailActivity.Mode.Browse;
                Intent intent = new Intent(this, typeof(StockDetailActivity)).PutExtra(Intent_Mode, (int)mode);
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                OverridePendingTransition(0, 0);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                SearchButton.Enabled = true;
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            DeviceService.Instance.BeepOK();
            Finish();
        }

        /// <summary>
        /// 倉庫を選択
        /// </summary>
        private void Warehouse_ShowList()
        {
            // Names are built in warehouseList order, so the dialog's a.Which indexes straight
            // back into that list. An entry with an empty code is labelled All.
            var names = warehouseList.Select(w => w.Code.CodeValue == "" ? ItemName.Instance[Items.All] : w.ToString()).ToArray();
            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialogCustom);
            builder.SetTitle("倉庫を選択");
            builder.SetItems(names, (s, a) =>
            {
                selectedWarehouse = warehouseList[a.Which];
                DispWarehouse();
            });
            // Cancel closes the dialog and keeps the current selection.
            builder.SetNegativeButton("キャンセル", (s, a) => { });
            builder.Create().Show();
        }

        /// <summary>
        /// 品目分類を選択
        /// </summary>
        private void ArticleCategory_ShowList()
        {
            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialogCustom);
            builder.SetTitle(ItemName.Instance[Items.ArticleCategory] + "を選択");
            // Items follow articleCategoryList order, so a.Which picks the matching category. The
            // spinner shows that category's text, which is also what the search compares with the
            // Not-specified label.
            builder.SetItems(articleCategoryList.Select(c => c.ToString()).ToArray(), (s, a) =>
            {
                selectedCategory = articleCategoryList[a.Which];
                ArticleCategorySpinner.Text = selectedCategory.ToString();
            });
            builder.SetNegativeButton("キャンセル", (s, a) => { });
            builder.Create().Show();
        }

        private void DispWarehouse()
        {
            WarehouseSpinner.Text = selectedWarehouse.Code.CodeValue == "" ? ItemName.Instance[Items.All] : selectedWarehouse.ToString();
        }

        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";
            // When GetErrorMessage does not supply a message, the inner exception's message is
            // used if there is one, otherwise the exception's own. It is placed in front of
            // whatever errMessage already holds.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrCode code = ErrInfo.Code(errMessage);
            // A message that ErrInfo.Code recognizes as an error code is replaced by ErrInfo's
            // text for that code.
            if (code != ErrCode.None)
            {
                errMessage = new ErrInfo().Message(code);
            }

            ShowErrorMessage(title, errMessage, () =>
            {
                // SearchButton_Click uses the default closePage value of false, so a failed search
                // keeps the screen open.
                if (closePage)
                {
                    Finish();
                }
            });
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // F1 and the Back key go through the back button click, so both beep and finish.
            // Returning true consumes the key.
            if (keyCode == Keycode.F1 || keyCode == Keycode.Back)
            {
                BackImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
