namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Layouts;
    using Microsoft.Maui.Devices;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Controls.Shapes;
    using Framework.Definition;
    using UIControls;
    using Platforms.PartialMethods;
    using Common;
    using DataModel.Code;
    using DataModel.Master;
    using DataModel.Slip;
    using DataModel.Setting;
    using Plugin.Maui.Audio;
    using Framework.Exceptions;
    using Maui.Views.Login;
    using static Microsoft.Maui.ApplicationModel.Permissions;
    using static Microsoft.Maui.ApplicationModel.MainThread;
 

    public partial class ArrivalReturnPage : ContentPage, IBasePage
    {
        /// <summary>
        /// 読み取りデータ格納用
        /// </summary>
        private VCHelper vcHelper;

        /// <summary>
        /// プラットフォームによる機能の振り分け用
        /// </summary>
        private PlatformService ps;

        /// <summary>
        /// CommonViewModelの参照取得
        /// </summary>
        private CommonViewModel vmodel;
        
        /// <summary>
        /// 現在の動作モード
        /// </summary>
        private Mode operatingMode = Mode.Input;

        /// <summary>
        /// 荷姿入数(IN数)の数字用
        /// </summary>
        private string stockQuantityString;

        /// <summary>
        /// スロットの初期値用ロケーションコード格納用
        /// </summary>
        private string locationCodeDefault;

        /// <summary>
        /// 現在の表示状態
        /// </summary>
        private PageStatus pageStatus = PageStatus.ArticleInput;

        /// <summary>
        /// トークン格納用
        /// </summary>
        private string token;

        /// <summary>
        /// 初期入力. グループ管理対応対応
        /// </summary>
        private string initialSupplierCode;

		/// <summary>
		/// 処理対象の伝票情報格納用
		/// </summary>
		private ArrivalResultSlip arrivalResultSlip;

        /// <summary>
        /// 明細入力単独モードフラグ
        /// </summary>
        private bool onlyDetailInput = false;

        /// <summary>
        /// 登録明細数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// Handles the buttons on the stock-shortfall panel. Back returns to quantity input,
        /// InputCompleted adds the line anyway, and Register starts the next article.
        /// </summary>
        private void StockQuantityCheckOperation(string element)
        {
            // 次へ：在庫数未充足チェックNG時
            if (element == "EL_InputCompleted")
            {
                // Adding despite a shortfall is only allowed when the helper permits the next
                // event; otherwise nothing changes and the warning stays on screen.
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    case "EL_Back":
                        {
                            // In edit mode the existing quantity is kept so it can be corrected;
                            // in input mode it is cleared for re-entry.
                            if (this.operatingMode == Mode.Input)
                            {
                                // 入力時：数量入力へ
                                this.QuantityEntry.Text = "";
                            }
                            this.QuantityEntry.SelectionLength = 0;
                            this.pageStatus = PageStatus.QuantityInput;
                            this.ps.SetFocusAndHydeKeyboard(this.QuantityEntry);
                            this.EnableControls(pageStatus);
                            this.QuantityEntry.CursorPosition = 0;
                            // Selecting all text must follow the focus change, or the selection
                            // can be lost.
                            this.QuantityEntry.SelectionLength = this.QuantityEntry.Text.Length;
                        }
                        break;
                    case "EL_InputCompleted":
                        {
                            // 在庫数が未充足でも登録
                            this.AddDetail();
                        }
                        break;
                    case "EL_Register":
                        {
                            ArticleInputActivation();

                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 数量の在庫数をチェック
        /// </summary>
        private void ConfirmQuantity()
        {
            // A line that would make stock go negative opens the shortfall check instead of being
            // added.
            if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
            {
                // 在庫数が未充足
                this.StockQuantityCheckActivation();
                return;
            }

            // 問題なければ登録できる状態なので、明細に追加し読み取りを許可する
            this.AddDetail();
        }

        /// <summary>
        /// 品目コード入力アクティベーション
        /// </summary>
        private void ArticleInputActivation()
        {
            this.operatingMode = Mode.Input;
            this.pageStatus = PageStatus.ArticleInput;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.ArticleEntry);
            ArticleNameLabel.MaxLines = 2;
            vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        }

        /// <summary>
        /// Lot1入力アクティベーション
        /// </summary>
        private void Lot1InputActivation()
        {
            this.operatingMode = Mode.Input;
            // A new lot entry discards the package quantity from the previous lot, so DispQuantity
            // cannot offer a stale value.
            vcHelper.labelPackageQuantityStringLotInput = "";
            this.pageStatus = PageStatus.Lot1Input;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.Lot1Entry);
        }

        /// <summary>
        /// Lot2入力アクティベーション
        /// </summary>
        private void Lot2InputActivation()
        {
            this.operatingMode = Mode.Input;
            this.pageStatus = PageStatus.Lot2Input;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.Lot2Entry);
        }

        /// <summary>
        /// ロケーション入力アクティベーション
        /// </summary>
        private void LocationInputActivation()
        {
            this.operatingMode = Mode.Input;

            // ロケーション入力デフォルト値
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Setting)
            {
                // The default location is used only when the system setting asks for it; otherwise
                // the field starts empty.
                this.LocationEntry.Text = locationCodeDefault;
            }
            else
            {
                this.LocationEntry.Text = "";
            }

            this.pageStatus = PageStatus.LocationInput;
            // The cursor is placed at the end so a scan or typed text is appended to the prefilled
            // default.
            this.LocationEntry.CursorPosition = this.LocationEntry.Text.Length;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.LocationEntry);
        }


        /// <summary>
        /// 在庫状態入力アクティベーション
        /// </summary>
        private void StockStatusInputActivation()
        {
            this.pageStatus = PageStatus.StockStatusInput;

            if (this.operatingMode == Mode.Input)
            {
                // 入力時、初期在庫状態(無条件でリストの１番目)
                this.vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
                this.StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
            }
            this.EnableControls(this.pageStatus);
            this.StockStatusSetFocus();
        }


        /// <summary>
        /// 数量入力アクティベーション
        /// </summary>
        private void QuantityInputActivation(bool isWait = false)
        {
            this.DispQuantity();

            this.pageStatus = PageStatus.QuantityInput;
            this.EnableControls(this.pageStatus);

            // Clearing the selection first matters when coming from stock status; otherwise the
            // old selection keeps blinking.
            QuantityEntry.SelectionLength = 0;//在庫状態から数量にかわる時には選択解除しないと点滅続けてしまう

            // Selecting the whole quantity text is posted back to the main thread after a hop
            // through the thread pool, so it runs after the current layout and focus changes have
            // been processed.
            _ = Task.Run(async () =>
            {

                BeginInvokeOnMainThread(() =>
                {

                    this.QuantityEntry.CursorPosition = 0;
                    // Selecting the whole text lets the next keypress or scan overwrite the
                    // proposed quantity.
                    this.QuantityEntry.SelectionLength = this.QuantityEntry.Text.Length;
                    this.vcHelper.QuantitySetFocus(this.QuantityEntry);
                    return;

                });

                return;
            });
        }

        /// <summary>
        /// 在庫数チェックアクティベーション
        /// </summary>
        private void StockQuantityCheckActivation()
        {
            this.pageStatus = PageStatus.StockQuantityCheck;
            this.EnableControls(this.pageStatus);

            // Scrolling to the bottom is posted so it runs after EnableControls has changed the
            // layout, which brings the shortfall prompt into view. The offset is content height
            // minus viewport height, e.g. 900 minus 600 gives 300.
            BeginInvokeOnMainThread(async () =>
            {
                // スロール位置調整
                var y = HeaderScrollView.Content.Height - HeaderScrollView.Height;
                await HeaderScrollView.ScrollToAsync(0, y, true);
            });
        }

        /// <summary>
        /// 各ページの例外処理
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="closePage">エラー後にページを閉じるか</param>
        private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
        {
            string title = "エラー";
            string errMessage = "";

            if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
            {
                // 独自エラーメッセージオブジェクトがない場合は内部例外優先でメッセージ表示
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var msg = new ErrInfo();
            // When the message text maps to a known ErrInfo code, the mapped message replaces the
            // whole text, including any suffix appended above.
            var code = ErrInfo.Code(errMessage);               // 相互変換処理
            if (code != ErrInfo.ErrCode.NONE)
            {
                errMessage = msg.Message(code);
            }

            this.vcHelper.ShowErrorMessage(title, errMessage, async () =>
            {

                // Matching is on the final message text, so the session-conflict check still works
                // after ErrInfo has replaced errMessage with a mapped message.
                if (
                    errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。")
                    )
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                }
                else
                {
                    // 保存データ存在エラー処置
                    if (ex is MobileResultException || (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
                    {
                        // In detail-only mode the page is not popped; the session is reset and
                        // input restarts at the article code instead.
                        if (this.onlyDetailInput)
                        {
                            // データ取り込み画面から呼び出された場合は画面遷移させない
                            AllClear();                     // 画面クリア
                            this.ArticleInputActivation();  // 最初に戻す（呼び出し元画面ができていないので・・・）
                            return;
                        }

                        PopAsync();
                    }
                    else
                    {
                        // エラー解消待ち状態
                        if (errMessage.Contains(msg.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                        {
                            this.InputSlipListTransition(false);    // 入庫伝票入力未処理リストページに遷移
                        }
                        else if (closePage)
                        {
                            PopAsync();
                        }
                        else if (afterAction != null)
                        {
                            afterAction();
                        }
                    }
                }

                return;
            });
        }

        /// <summary>
        /// HT登録ボタン押下時処理
        /// </summary>
        private void RegistHT()
        {
            // The token has the form subscription ID, account code and slip token joined by '&';
            // the ID and code are read from the login status, and the slip token is the current
            // one for this session.
            string resultToken = vmodel.LoginStatus.Subscription.ID + "&"
                + ((DataModel.Code.Code)vmodel.LoginStatus.Account.ID).CodeValue + "&" + token;

            ZSAPIAccess.Arrival_ResultAdd_Mobile(vmodel.LoginStatus, resultToken);

            // The next event is enabled again only after the registration call returns without
            // throwing.
            this.vcHelper.IsEnabledNextEventForRegister(true);
        }

        /// <summary>
        /// UIの設定
        /// </summary>
        private void SetUIItems()
        {
            TitleLabel.Text = "入荷返品";
            ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
            Lot1Entry.Placeholder = ItemName.Instance[Items.LotInputGuide];
            Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2InputGuide];

            // 品名は２行表示
            ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;              //無効表現(…)をケアする必要がある
            ArticleNameLabel.MaxLines = 2;

            // 基準単位は１行
            ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;              //無効表現(…)をケアする必要がある
            ArticleUnitLabel.MaxLines = 1;


            // The Email keyboard is used to get single-byte alphanumeric input for location codes.
            LocationEntry.Keyboard = Keyboard.Email; // 半角英数のキーボードを出す
            // Location and lot rows are hidden as whole rows according to the warehouse and system
            // settings.
            if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // ロケーション表示なし
                LocationSpaceLabel.IsVisible = false;
                LocationTitleLabel.IsVisible = false;
                LocationDisplayLabel.IsVisible = false;
                LocationEntry.IsVisible = false;
                LocationScanButton.IsVisible = false;
            }

            if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // Lot１表示なし
                Lot1SpaceLabel.IsVisible = false;
                Lot1TitleLabel.IsVisible = false;
                Lot1DisplayLabel.IsVisible = false;
                Lot1Entry.IsVisible = false;
                Lot1ScanButton.IsVisible = false;
            }

            if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // Lot２表示なし
                Lot2SpaceLabel.IsVisible = false;
                Lot2TitleLabel.IsVisible = false;
                Lot2DisplayLabel.IsVisible = false;
                Lot2Entry.IsVisible = false;
                Lot2ScanButton.IsVisible = false;
            }

            vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
            vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
            ps.SetQuantityKeyboard(QuantityEntry);
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);            // 戻るボタン
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);          // 切り替えボタン
            vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3); // 標準棚ボタン
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);                 // スキップボタン

        }
        /// <summary>
        /// 品目コード表示
        /// </summary>
        private void DispArticle()
        {
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                // 品目コード入力検索が有効の場合は、バーコードはラベル表示
                this.ArticleEntry.Text = vcHelper.GetArticleCode();
                // With code search enabled, the entry shows the article code and the label shows
                // the barcode; otherwise the two are swapped.
                this.ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;

            }
            else
            {
                // 通常はバーコードがテキストボックス表示
                this.ArticleEntry.Text = this.vcHelper.resultDetail.Article.Barcode.CodeValue;
                this.ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }

            this.ArticleUnitLabel.Text = this.vcHelper.resultDetail.Article.Unit;
        }

        /// <summary>
        /// 品目コードのみデータを消す。
        /// </summary>
        private void ArticleDispClear()
        {
            // Only article-related data is cleared here; lots, location, status and quantity keep
            // their entries.
            vcHelper.resultDetail.Article = null;
            ArticleEntry.Text = "";
            // A full-width space is used instead of an empty string so the label keeps its height.
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleBorder.IsVisible = false;
            ArticleImage.IsVisible = false;
            ArticleImage.Source = null;
            vcHelper.labelPackageQuantityString = "";
            vcHelper.labelPackageQuantityStringLotInput = "";
            stockQuantityString = "";
            vcHelper.ArticleInputITFJANbowlData = "";

            AttentionMessageCommonLabel.IsVisible = false;              //通常時は注意事項非表示
        }


        /// <summary>
        /// 入力内容を全て初期化
        /// </summary>
        private void AllClear()
        {
            // 明細のみで呼ばれた時は親画面の伝票を初期化
            if (this.onlyDetailInput)
            {
                // In detail-only mode the parent screen's slip is also cleared, so the parent does
                // not keep a slip that this reset has replaced.
                this.vmodel.SlipDict["Q_ArrivalSlip"] = null;
            }

            // グループ管理対応. 初期値.
            Supplier supplier = new Supplier();
            // With no initial supplier code the slip gets an empty Supplier rather than null.
            if (!String.IsNullOrEmpty(initialSupplierCode))
            {
                supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
                if (supplier == null)
                {
                    // An initial supplier code that is not in the master stops the reset, before a
                    // new slip is fetched.
                    throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
                }
            }

            // 結果登録情報取得(HT 結果入力一括 取得API)
            this.arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
            // The server supplies an initial slip and this page forces it to a return slip.
            this.arrivalResultSlip.SlipType = ArrivalResultSlipType.Return;
            arrivalResultSlip.Supplier = supplier;

            vcHelper.resultDetail = new ResultSlipDetail();

            this.token = "";
            this.locationCodeDefault = "";
            this.count = 0;
            CounterLabel.Text = "";
            this.Lot1Entry.Text = "";
            this.Lot2Entry.Text = "";
            this.LocationEntry.Text = "";
            this.StockStatusEntry.Text = "";
            this.QuantityEntry.Text = "";

            this.ArticleDispClear();
            // The article input mode must be reset after ArticleDispClear, matching the search
            // setting.
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ?
                                        InputMode.Search : InputMode.Barcode;
        }


        /// <summary>
        /// 在庫状態選択にフォーカスを移動
        /// </summary>
        private void StockStatusSetFocus()
        {
            // The keyboard is hidden and the change button takes focus because stock status is
            // picked from a list, not typed.
            this.QuantityEntry.HideSoftInputAsync(new System.Threading.CancellationToken());
            this.StockStatusEntry.IsVisible = true;
            this.StockStatusChangeButton.IsVisible = true;
            this.StockStatusChangeButton.Focus();
        }

        
        /// <summary>
        /// 数量表示
        /// ロット入力優先
        /// </summary>
        private void DispQuantity()
        {
            // ロット入力が優先
            this.QuantityEntry.Text = !String.IsNullOrEmpty(this.stockQuantityString) ?
                                        this.stockQuantityString :
                                      !String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ?
                                        vcHelper.labelPackageQuantityStringLotInput :
                                      vcHelper.labelPackageQuantityString;
        }
   }
}
