using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static MelleLix.ZaikoSuite.DataModel.Common.Message;
using Grid = Microsoft.Maui.Controls.Grid;
using DateTime = System.DateTime;
using System.ComponentModel;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Maui.Core;
using FFImageLoading;
using System.Security.Cryptography;
using System.Text.Json;
using CommunityToolkit.Maui.Views;
namespace MelleLix.ZaikoSuite.Maui.Views.Common;

/// <summary>
/// 入力明細一覧ページアプリケーション
/// </summary>
public partial class InputSlipListPage : ContentPage, IBasePage
{
    /// <summary>
    /// 全行スキャンアップ時の表示遷移画面アクション
    /// </summary>
    public Action AfterDisappearing { get; set; }

    /// <summary>VCHelper</summary>
    private VCHelper vcHelper;
    /// <summary>PService</summary>
    private MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;

    /// <summary>ViewModel</summary>
    private CommonViewModel vmodel;

    /// <summary>画面の初期ロード処理を実行したか</summary>
    private bool isLoaded = false;

    /// <summary>操作モード</summary>
    private Mode operatingMode;

    /// <summary>画面ステータス</summary>
    private PageStatus pageStatus;

    /// <summary>行ごとに数量をアップするか</summary>
    private bool isQuantityCountUp;

    /// <summary>
    /// フォーカス制御要求時の判定フラグ
    /// </summary>
    private bool isRequestFocus = false;
    /// <summary>
    /// 行スキャンアップ削除後判定フラグ
    /// </summary>
    private bool isAfterDelete = false;

    /// <summary>
    /// ヘッダ画面遷移時フラグ
    /// </summary>
    private bool isInputHeader = false;

    /// <summary>
    /// 明細行の表示範囲(At)
    /// Index小
    /// </summary>
    private int slipIndexFrom = 0;

    /// <summary>
    /// 明細行の表示範囲(To)
    /// Index大
    /// </summary>
    private int slipIndexTo = 0;

    /// <summary>
    /// 取得した細伝データ
    /// </summary>
    private ResultSlip ResultSlip;

    /// <summary>
    /// 明細行の表示分(Item)
    /// スクロールによりリスト追加され、新規登録された場合にクリアされる
    /// </summary>
    public ObservableCollection<SlipDetailItem> SlipDetailItems { get; set; } = new ObservableCollection<SlipDetailItem>();

    /// <summary>
    /// 明細行(詳細データ)のリスト
    /// </summary>
    private List<SlipDetail> SlipDetailList = new List<SlipDetail>();

    /// <summary>
    /// 在庫状態リスト
    /// </summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>行ヘッダにフォーカス当てたか</summary>
    private bool isHeaderSelect = false;

    /// <summary>
    /// 選択した行情報
    /// </summary>
    private SlipDetail selectedSlipDetail = null;

    /// <summary>
    /// 明細行の追加処理中か
    /// </summary>
    private bool isAddRow = false;
    /// <summary>
    /// 明細行の表示件数
    /// </summary>
    private int displayCount = 0;

    /// <summary>
    /// 入力明細一覧ページコンストラクタ
    /// 画面初期起動時のみ実行
    /// </summary>
    /// <param name="mode">操作モード</param>
    /// <param name="isCountUp">行ごとに数量をアップするか</param>
    public InputSlipListPage(Mode mode, bool isCountUp)
	{
		InitializeComponent();

        //Singletonパターンだけど再取得
        vmodel = CommonViewModel.Instance;
        // The view model is a shared singleton, so this subscription must be undone when the page
        // leaves; BackButton_Clicked and PopAsync both remove it. Vmodel_PropertyChanged also
        // ignores notifications unless this page is the shell's current page and isLoaded is set,
        // because other pages raise the same property changes.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        // XAML bindings read from the shared view model, not from this page; the row list is
        // attached separately through DetailCollectionView.ItemsSource once ActivityInit has
        // filled SlipDetailItems.
        BindingContext = vmodel;

        // The helper is used for error dialogs, warnings, image caching, footer colours, the
        // next-event gate in SlipDetailBrowseOperation and the final unload in PopAsync.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        operatingMode = mode;
        isQuantityCountUp = isCountUp;
        // This must follow the operatingMode assignment, because IsInputHeader switches on the
        // operatingMode field rather than on the argument it is given; calling it earlier would
        // read the default Browse mode and return false.
        isInputHeader = IsInputHeader(operatingMode);
        // 画面表示イベントシーケンスは Loaded → OnAppearing
        Loaded += (_, _) =>
        {
            // Loaded runs before OnAppearing, so the handlers and data load are in place by the
            // time the page becomes visible.
            try
            {
                //GotFocusイベントはローダー起動時取得できないのでLoadedイベントで登録
                if (isInputHeader)
                {
                    // Header focus tracking is attached only for modes with an editable header;
                    // OnHeaderSelectChange then switches the footer between row editing and header
                    // editing. This registration runs on every Loaded event, outside the isLoaded
                    // check below.
                    ps.SetFocusChangeOnStackLayout(HeaderInfoStackLayout, OnHeaderSelectChange);
                }

                // Only the first Loaded event wires the handlers and loads the data; any later
                // Loaded event on the same page closes it through PopAsync instead of loading
                // again.
                if (!isLoaded)
                {
                    SetEventHandler();
                    ActivityInit();
                    // Set only after SetEventHandler and ActivityInit return. ActivityInit returns
                    // before its worker task finishes, so the flag can be true while the list is
                    // still being loaded.
                    isLoaded = true;
                }
                else
                {
                    PopAsync();
                }
            }
            catch (Exception ex)
            {
                // Errors during the first load are shown through the helper, and the callback
                // passed to it closes the page with PopAsync.
                vcHelper.ExceptionHandling(ex, () =>
                {
                    PopAsync();
                });
            }
        };
    }

    /// <summary>
    /// 画面情報初期化と表示処理
    /// </summary>
    private void ActivityInit()
    {
        // The synchronous part sets the page status, labels and header layout on the calling
        // thread; loading runs on a worker task that hands its results to the main thread, so this
        // method returns before the list is filled. SlipDetailDelete calls it again to redraw
        // after a delete.
        try
        {
            //インジケーター表示
            ps.ShowIndicator(this);

            //ボタン活性制御
            SelectActivation();
            // The empty-state view is hidden up front and shown again later only when the loaded
            // list has no lines.
            ArticleTitleLabel.IsVisible = true;
            NotDataViewTemplete.IsVisible = false;

            // The header slip comes from SlipDict under the mode key and can be null. SetUIItems
            // then hides the header, and outside count-up mode GetResultSlip throws
            // MobileResultException, which ExceptionHandling turns into a move to the menu page.
            ResultSlip = GetViewModelResultSlip();
            // SetUIItems must run after ResultSlip is set, since it passes ResultSlip to
            // SetHeaderInfoLayout, and before any row is built, since createNewItem checks the
            // stock status title text that SetUIItems writes.
            SetUIItems();

            // Server calls below block, so the whole load runs off the UI thread; the header,
            // rows, selection and counter label are changed only inside BeginInvokeOnMainThread
            // callbacks.
            Task.Run(() =>
            {
                // The key computed first is Q_ArrivalSlip, Q_ShipmentSlip or Q_TransferSlip
                // depending on the mode, and it indexes the view model's SlipDetailListOfDict for
                // both reading and writing.
                try
                {
                    //コードを保存する為のキーを取得
                    string key = GetViewModelString();

                    //在庫状態マスタ取得
                    if (vmodel.StockStatusList != null)
                    {
                        // Stock statuses are fetched once and then reused from the view model by
                        // every later load. createNewItem looks each line's status code up in this
                        // list with First, so every non-blank status code on a line must be
                        // present here or building that row throws.
                        stockStatusAllObjectList = vmodel.StockStatusList;
                    }
                    else
                    {
                        // On the first visit the list is loaded from the server and stored back in
                        // the view model so later loads skip the call.
                        stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        vmodel.StockStatusList = stockStatusAllObjectList;
                    }

                    //定点UPの場合
                    if (isQuantityCountUp)
                    {
                        //取得済みの情報がある場合、取得済みの情報を参照
                        if (vmodel.SlipDetailListOfDict[key] != null)
                        {
                            // In count-up mode the lines live only in the view model. The page
                            // takes the stored list objects themselves and puts back a cloned
                            // copy, so changes this page makes to SlipDetailList, such as the
                            // 300-line cut or renumbering, leave the stored copy untouched until
                            // SlipDetailDelete writes it back.
                            SlipDetailList = vmodel.SlipDetailListOfDict[key];
                            List<SlipDetail> copyList = new List<SlipDetail>();
                            for (int i = 0; i < SlipDetailList.Count; i++)
                            {
                                copyList.Add(SlipDetailList[i].Clone() as SlipDetail);
                            }
                            vmodel.SlipDetailListOfDict[key] = copyList;
                        }
                    }
                    else
                    {
                        // After a delete, SlipDetailDelete has already reloaded SlipDetailList
                        // from the server, so the fetch is skipped here and the list set by the
                        // delete is shown as it is.
                        if (isAfterDelete == false)
                        {
                            // GetResultSlip reloads the slip by its RegistToken and refreshes
                            // article, supplier, customer and receiver data. When the server has
                            // nothing and the cached slip had no lines it returns null, and the
                            // current list and header are kept.
                            ResultSlip detail = GetResultSlip(ResultSlip);
                            if (detail != null)
                            {
                                // The server copy replaces the header slip for this page only;
                                // SlipDict is not updated here, while SlipDetailListOfDict
                                // receives clones of the reloaded lines.
                                ResultSlip = detail;
                                SlipDetailList = detail.Details;
                                List<SlipDetail> copyList = new List<SlipDetail>();
                                for (int i = 0; i < detail.Details.Count; i++)
                                {
                                    copyList.Add(detail.Details[i].Clone() as SlipDetail);
                                }
                                vmodel.SlipDetailListOfDict[key] = copyList;
                            }
                        }
                    }

                    // Everything from here touches controls or SlipDetailItems, which the
                    // CollectionView observes, so it runs on the main thread after the worker has
                    // finished its server calls.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        //ヘッダ情報
                        SetHeaderInfoValues(operatingMode, ResultSlip);

                        //ヒューリミット判定処理
                        var limitLine = SlipDetailList.Count - 300;
                        // Lists longer than 300 lines are cut to the first 300. With 350 lines,
                        // limitLine is 50 and RemoveRange(300, 50) drops positions 300 to 349;
                        // with 300 or fewer, limitLine is zero or negative and nothing is removed.
                        if (limitLine > 0)
                        {
                            //詳細が300点超える場合、最大までを取得する
                            SlipDetailList.RemoveRange(300, limitLine);
                        }

                        //明細行クリア
                        SlipDetailItems.Clear();

                        //明細情報
                        if (SlipDetailList.Count <= 0)
                        {
                            //明細情報がない場合は「空」
                            NotDataViewTemplete.IsVisible = true;

                            //倉庫不整合、明細空行判定の場合
                            if (isAfterDelete)
                            {
                                //選択情報をクリア
                                DetailCollectionView.SelectedItem = null;

                                // Reset here because the later after-delete branch, which also
                                // clears the flag, is reached only when lines remain.
                                isAfterDelete = false;
                            }
                        }
                        else
                        {
                            // displayCount starts as the initial window size of at most 20 rows;
                            // addDisplayRow and insertDisplayRow raise it and stop adding rows
                            // once it reaches the list length.
                            displayCount = (int)Math.Min(SlipDetailList.Count, 20);

                            int topIndex = 0;
                            int setIndex = 0;
                            // DetailNo in the view model carries a line number, treated as
                            // 1-based, from another page. It is read once here and cleared so the
                            // next load starts from the top; a value of 0 is treated the same as
                            // no request.
                            int? ordinaryIndex = vmodel.DetailNo;

                            if (ordinaryIndex != null)
                            {
                                // Capped at the list length, so a number past the end selects the
                                // last line: with 12 lines and DetailNo 40, topIndex becomes 12
                                // and selectIndex 11.
                                topIndex = Math.Min((int)vmodel.DetailNo, SlipDetailList.Count);

                                //取得したら毎回判定消しておく
                                vmodel.DetailNo = null;
                            }

                            // list mirrors the rows added to SlipDetailItems in this pass, and
                            // setIndex indexes it to pick the row to select later.
                            var list = new List<SlipDetailItem>();
                            if (SlipDetailList.Count > 0)
                            {
                                //先に画像だけ取得しておく
                                if (vmodel.SystemSettings.SearchConditionShowPicture)
                                {
                                    // Image URLs are gathered and prefetched on a separate worker
                                    // while the rows are built, so building the rows does not wait
                                    // for the images.
                                    Task.Run(() =>
                                    {
                                        //画像のURLを取得
                                        List<string> urls = new List<string>();
                                        for (int i = 0; i < SlipDetailList.Count; i++)
                                        {
                                            SlipDetail detail = SlipDetailList[i];
                                            string url = CommonFunc.GetArticleImageURL(detail.Article);
                                            // An empty URL means the article has no image;
                                            // Contains keeps each URL once, so a product that
                                            // appears on several lines is fetched only once.
                                            if (url != "" && !urls.Contains(url))
                                            {
                                                urls.Add(url);
                                            }
                                        }
                                        //引数で指定したURL分の画像をキャッシュしておく
                                        if (urls.Count > 0)
                                        {
                                            // Called only when at least one URL was found.
                                            vcHelper.GetCashImage(urls);
                                        }

                                    });
                                }

                                //フォーカス当てる用のIndex情報
                                int from = 0;
                                // Without a requested line the window is the first displayCount
                                // rows, positions 0 to 19 at most.
                                int to = displayCount;

                                // A requested line centres the window on it with 10 rows on each
                                // side; setIndex is the position of that line inside the window
                                // and inside list.
                                if (topIndex != 0)
                                {
                                    //フォーカスカーソルを持ってくる
                                    int selectIndex = topIndex - 1;
                                    int width = 10;
                                    // Example with 100 lines and DetailNo 50: selectIndex 49, from
                                    // 39, to 59, setIndex 10, so rows 39 to 58 are built and row
                                    // 49 sits at position 10.
                                    from = selectIndex - width;
                                    to = Math.Min(SlipDetailList.Count, selectIndex + width);

                                    setIndex = selectIndex - from;

                                    // Near the top the window shifts down: DetailNo 3 gives
                                    // selectIndex 2 and from -8, so the 8 missing rows are added
                                    // to the end, making to 20 with at least 20 lines, and from
                                    // becomes 0 with setIndex 2.
                                    if (from < 0)
                                    {
                                        to = Math.Min(SlipDetailList.Count, to + (from * -1));
                                        from = 0;
                                        setIndex = selectIndex - from;
                                    }
                                    else if (selectIndex + width > SlipDetailList.Count)
                                    {
                                        // Near the bottom the window shifts up: with 30 lines and
                                        // DetailNo 28, selectIndex 27, from 17 and to 30; the
                                        // overrun 37 - 30 = 7 moves from to 10, so rows 10 to 29
                                        // show and setIndex is 17.
                                        from -= (selectIndex + width) - SlipDetailList.Count;
                                        // On a short list both ends clip: 12 lines and DetailNo 12
                                        // give selectIndex 11 and from 1; the overrun of 9 takes
                                        // from to -8, which is clipped to 0 while to stays 12, so
                                        // setIndex is 11.
                                        if (from < 0)
                                        {
                                            to = Math.Min(SlipDetailList.Count, to + (from * -1));
                                            from = 0;
                                        }
                                        setIndex = selectIndex - from;
                                    }
                                }

                                // i is the position in SlipDetailList and is stored on the item,
                                // so the selection handler can map a row back to its line wherever
                                // the row sits in SlipDetailItems.
                                for (int i = (int)from; i < to; i++)
                                {
                                    SlipDetail detail = SlipDetailList[i];
                                    SlipDetailItem item = createNewItem(detail, i);

                                    SlipDetailItems.Add(item);
                                    list.Add(item);
                                }

                                // Assigned after the rows are added; PopAsync sets it back to null
                                // before leaving.
                                DetailCollectionView.ItemsSource = SlipDetailItems;

                                slipIndexFrom = Math.Max(-1, (int)from - 1);
                                slipIndexTo = to;
                            }

                            // Scrolls to the first item of the window, not to the row that will be
                            // selected.
                            DetailCollectionView.ScrollTo(0, 0, ScrollToPosition.MakeVisible);

                            //スキャンアップからの削除処理時
                            if (isAfterDelete && SlipDetailList.Count > 0)
                            {
                                var topRow = list[0];

                                // The selection and scroll run from a delayed loop: after the
                                // first 100 ms wait, pass 1 sets SelectedItem about 200 ms in and
                                // pass 2 scrolls about 300 ms in, each on the main thread.
                                if (topRow != null)
                                {
                                    //フォーカス移動 & カーソル移動
                                    Task.Run(async () =>
                                    {
                                        await Task.Delay(100);
                                        // Only passes 1 and 2 act; the loop runs ten passes, about
                                        // a second in total, and the remaining passes only wait.
                                        for (int i = 0; i < 10; i++)
                                        {
                                            switch (i)
                                            {
                                                case 1:
                                                    MainThread.BeginInvokeOnMainThread(() =>
                                                    {
                                                        DetailCollectionView.SelectedItem = topRow;
                                                    });
                                                    break;

                                                case 2:
                                                    MainThread.BeginInvokeOnMainThread(() =>
                                                    {
                                                        DetailCollectionView.ScrollTo(0, 0, ScrollToPosition.MakeVisible);
                                                    });
                                                    break;
                                            }
                                            await Task.Delay(100);
                                        }
                                    });
                                }

                                // Cleared once the selection is scheduled, so the next
                                // ActivityInit fetches from the server again outside count-up
                                // mode.
                                isAfterDelete = false;
                            }
                            else
                            {
                                //前回の表示情報を考慮したフォーカス移動
                                if (topIndex == 0)
                                {
                                    //通常遷移
                                    if ((ResultSlip == null) && (list.Count > 0))
                                    {
                                        // Outside count-up mode ResultSlip cannot be null here,
                                        // because GetResultSlip throws on a null slip, so this
                                        // automatic selection of the first row happens only in
                                        // count-up mode without a cached header slip.
                                        var topRow = list[setIndex];

                                        if (topRow != null)
                                        {
                                            //フォーカス移動 & カーソル移動
                                            Task.Run(async () =>
                                            {
                                                // Same timed select-then-scroll sequence as the
                                                // after-delete case above.
                                                await Task.Delay(100);
                                                for (int i = 0; i < 10; i++)
                                                {
                                                    switch (i)
                                                    {
                                                        case 1:
                                                            MainThread.BeginInvokeOnMainThread(() =>
                                                            {
                                                                DetailCollectionView.SelectedItem = topRow;
                                                            });
                                                            break;

                                                        case 2:
                                                            MainThread.BeginInvokeOnMainThread(() =>
                                                            {
                                                                DetailCollectionView.ScrollTo(0, 0, ScrollToPosition.MakeVisible);
                                                            });
                                                            break;
                                                    }
                                                    await Task.Delay(100);
                                                }
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    //明細詳細、詳細から戻ってきた場合
                                    var topRow = list[setIndex];

                                    if (topRow != null)
                                    {
                                        // isRequestFocus makes addDisplayRow and insertDisplayRow
                                        // return without adding rows while it is set. The finally
                                        // block below queues the main-thread callback that clears
                                        // it after this callback.
                                        isRequestFocus = true;
                                        //フォーカス移動 & カーソル移動
                                        Task.Run(async () =>
                                        {
                                            await Task.Delay(100);
                                            for (int i = 0; i < 10; i++)
                                            {
                                                switch (i)
                                                {
                                                    case 1:
                                                        MainThread.BeginInvokeOnMainThread(() =>
                                                        {
                                                            DetailCollectionView.SelectedItem = topRow;
                                                        });
                                                        break;

                                                    case 2:
                                                        MainThread.BeginInvokeOnMainThread(() =>
                                                        {
                                                            DetailCollectionView.ScrollTo(0, 0, ScrollToPosition.MakeVisible);
                                                        });
                                                        break;
                                                }
                                                await Task.Delay(100);
                                            }
                                        });
                                    }
                                }
                            }
                        }

                        // The sum is taken in decimal, so adding up to 300 quantities cannot
                        // overflow before the Int32 check below.
                        decimal totalCount = SlipDetailList.Sum(x => (decimal)x.Quantity);
                        // Row count for the label, capped at 999.
                        var headerText = Math.Min(SlipDetailList.Count, 999);

                        //数量オーバーフロー＆定点数量UPだった場合
                        if ((SlipDetailList.Count > 0) && (new decimal(Int32.MaxValue) >= totalCount) && isQuantityCountUp)
                        {
                            // Count-up mode also shows the point total: 3 lines with quantities 2,
                            // 5 and 1 give 3 rows and a total of 8, formatted with
                            // Quantity.DEFAULT_FORMAT.
                            CounterLabel.Text = $"{headerText}行 / {totalCount.ToString(Quantity.DEFAULT_FORMAT)}点";
                        }
                        else
                        {
                            // Outside count-up mode, with no lines, or when the total exceeds
                            // Int32.MaxValue, only the row count is shown, for example "0行" for an
                            // empty slip.
                            CounterLabel.Text = $"{headerText}行";
                        }


                    });
                }
                catch (Exception ex)
                {
                    // The error dialog is raised on the main thread with closePage true, so
                    // dismissing it closes the page unless the error leads to the logout or menu
                    // page.
                    ps.HydeIndicator();
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ExceptionHandling(ex, true);
                    });
                }
                finally
                {
                    // Runs after either path, so the indicator is hidden and isRequestFocus
                    // released once the worker has finished.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ps.HydeIndicator();
                        isRequestFocus = false;
                    });
                }
            });
        }
        catch (Exception ex)
        {
            // Only failures in the synchronous part before the worker starts reach here; worker
            // failures are handled inside the task.
            ps.HydeIndicator();
            ExceptionHandling(ex, true);
        }
    }


    /// <summary>
    /// Grows the window downward by up to 50 lines when the user scrolls to the last row, building
    /// items on a worker and appending them on the main thread.
    /// </summary>
    private void addDisplayRow()
    {
        try
        {
            // Skipped when the window already ends at the last line, when every line is already
            // shown, or while another extension or a focus request is in progress.
            if (slipIndexTo >= SlipDetailList.Count || displayCount >= SlipDetailList.Count || isAddRow || isRequestFocus)
            {
                return;
            }

            // isAddRow is set on the calling thread before the worker starts and cleared only a
            // second after the append, so repeated scroll events in that time add no further rows.
            isAddRow = true;
            Task.Run(() =>
            {
                try
                {
                    displayCount = Math.Min(SlipDetailList.Count, displayCount + 50);
                    var newTo = Math.Min(SlipDetailList.Count, slipIndexTo + 50);

                    var items = new List<SlipDetailItem>();
                    if (SlipDetailList.Count > 0)
                    {
                        for (int i = slipIndexTo; i < newTo; i++)
                        {
                            SlipDetail detail = SlipDetailList[i];
                            var item = createNewItem(detail, i);
                            items.Add(item);
                        }

                        // Items are appended in ascending order on the main thread because the
                        // CollectionView observes SlipDetailItems.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            foreach (var item in items)
                            {
                                SlipDetailItems.Add(item);
                            }
                        });

                        slipIndexTo = newTo;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The one-second wait is awaited on the main thread, so it does not block the
                    // UI; isAddRow becomes false only after it ends.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(1000);
                        isAddRow = false;
                    });
                }
            });
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Grows the window upward by up to 50 lines when the user scrolls to the first row, inserting
    /// them in front and selecting the row that was first before the insert.
    /// </summary>
    private void insertDisplayRow()
    {
        try
        {
            if (slipIndexFrom == -1 || isAddRow || isRequestFocus)
            {
                return;
            }

            isAddRow = true;
            Task.Run(() =>
            {
                try
                {
                    int endIndex = Math.Max(-1, slipIndexFrom - 50);

                    if (endIndex == -1)
                    {
                        displayCount = Math.Min(SlipDetailList.Count, displayCount + (slipIndexFrom + 1));
                    }
                    else
                    {
                        displayCount = Math.Min(SlipDetailList.Count, displayCount + 50);
                    }

                    var items = new List<SlipDetailItem>();
                    if (SlipDetailList.Count > 0)
                    {
                        for (int i = slipIndexFrom; i > endIndex; i--)
                        {
                            SlipDetail detail = SlipDetailList[i];
                            var item = createNewItem(detail, i);
                            items.Add(item);
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            foreach (var item in items)
                            {
                                SlipDetailItems.Insert(0, item);
                            }

                            //フォーカス当てたい場所を指定する
                            int setIndex = slipIndexFrom - endIndex;
                            var topRow = SlipDetailItems[setIndex];
                            if (topRow != null)
                            {
                                // isRequestFocus is raised before the selection so the scrolling
                                // it causes does not start another extension; both flags clear a
                                // second later in the finally block.
                                isRequestFocus = true;
                                DetailCollectionView.SelectedItem = topRow;
                            }

                            // Updated on the main thread after the insert, so the next insert
                            // starts just above the new first row.
                            slipIndexFrom = endIndex;
                        });
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(1000);
                        isAddRow = false;
                        isRequestFocus = false;
                    });
                }
            });
        }
        catch (Exception)
        {

            throw;
        }
    }

        /// <summary>
        /// 明細情報作成
        /// </summary>
        /// <param name="slip"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private SlipDetailItem createNewItem(SlipDetail slip, int index)
        {
            // index is the line's position in SlipDetailList. Move and status-change rows get one
            // quantity row, so their BorderRowCount is 2, while other modes get 0 and 1.
            var item = new SlipDetailItem()
            {
                Index = index,
                QuantityRowCount = operatingMode == Mode.LocationMove || operatingMode == Mode.StatusChange ? 1 : 0
            };
            item.BorderRowCount = item.QuantityRowCount + 1;

            item.DetailNo = slip.DetailNo.ToString() ?? "";
            var image = CommonFunc.GetArticleImageURL(slip.Article);
            // The image appears only when the article has an image URL and pictures are enabled in
            // the system settings; ArticleNameMaxLines then grows from 2 to 4 to fill the taller
            // row.
            if (image != "" && vmodel.SystemSettings.SearchConditionShowPicture)
            {
                item.ArticleImageVisible = true;
                item.ArticleImage = image;
            }

            // The two codes swap places by setting: with ArticleCodeInputSearch on, the article
            // code is the key code and the barcode the secondary code; with it off, the barcode
            // leads.
            item.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? slip.Article.ArticleCode.CodeValue : slip.Article.Barcode.CodeValue;
            item.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? slip.Article.Barcode.CodeValue : slip.Article.ArticleCode.CodeValue;
            // KeyCodeが空の場合は下記が発生する
            // 　・FlexLayoutにFlexLayout.BasisPropertyが定義されていない
            // → KeyCode、ArticleCodeのどちらかには文字列を入れる処理にしたうえで、元の文字列に空を代入
            if (item.KeyCode == "")
            {
                item.KeyCode = " ";
            }
            if (item.ArticleCode == "")
            {
                item.ArticleCode = " ";
            }
            // Controls the secondary code only; KeyCode is always set.
            item.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;
            item.ArticleName = slip.Article.ShortNameOrCombinedName;
            item.ArticleNameMaxLines = item.ArticleImageVisible ? 4 : 2;

            // Lot and location values are chosen by the same rules SetUIItems uses for the column
            // titles, so each value lands under its matching title; a change to one must be made
            // in both.
            var lotVisible = false;
            var locationVisible = false;
            var lot1 = "";
            var lot2 = "";
            var location = "";

            // 「移動」モードの場合は『ロケーション → 変更後ロケーション』をロケーションに表示
            var str2 = "";
            // In move mode a transfer line shows its source and destination as "location → changed
            // location"; other modes and non-transfer lines show the single location.
            if (operatingMode == Mode.LocationMove && slip is TransferSlipDetail)
            {
                var tran = slip as TransferSlipDetail;
                str2 = $"{tran.Location} → {tran.ChangedLocation}";
            }
            else
            {
                str2 = slip.Location.ToString();
            }

            // With locations in use, lot1 takes Lot, or Lot2 when only Lot2 is used, lot2 takes
            // Lot2 only when both lots are used, and the location column shows str2.
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot;
                    lot2 = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? slip.Lot2 : "";
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot2;
                }
                locationVisible = true;
                location = str2;
            }
            else
            {
                // Without locations, two lots fill both lot columns, while a single lot moves into
                // the location column; with no lot at all every column stays blank and hidden.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot;
                    lot2 = slip.Lot2;
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationVisible = true;
                    location = slip.Lot;
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationVisible = true; 
                    location = slip.Lot2;
                }
            }
            // Lot1Visible and Lot2Visible keep their default true whenever any lot is used, even
            // when lot2 holds only a blank.
            if (!lotVisible)
            {
                item.Lot1Visible = false;
                item.Lot2Visible = false;
            }
            // Lot1,Lot2,locationのどれかには文字列を入れる処理にしたうえで、元の文字列に空を代入
            if (lot1 == "") lot1 = " ";
            if (lot2 == "") lot2 = " ";
            if (location == "") location = " ";

            item.Lot1 = lot1;
            item.Lot2 = lot2;
            item.Location = location;
            item.LocationVisible = locationVisible;

            item.Quantity = slip.Quantity.ToString();
            item.QuantityVisible = true;
            item.Unit = slip.Article.Unit;
            item.UnitVisible = true;

            // A blank status code becomes a placeholder status with code "00"; any other code must
            // exist in stockStatusAllObjectList, since First throws otherwise. Code "00" rows get
            // no background colour.
            var stockStatus = slip.StockStatus.Code.CodeValue != "" ? stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == slip.StockStatus.Code.CodeValue) : new StockStatus { Code = { CodeValue = "00" } };
            if (operatingMode == Mode.StatusChange)
            {
                if(!locationVisible && !CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    item.LocationVisible = false;
                }
                item.StockStatus = stockStatus.ToString();
                if (stockStatus.Code.CodeValue != "00")
                {
                    item.StockStatusBackGround = new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB);
                }

                // The changed status comes only from transfer lines; a blank or missing one
                // becomes the "00" placeholder with no colour, and StockStatusChangeVisible is set
                // in this mode only.
                StockStatus stockStatusChange = null;
                if (slip is TransferSlipDetail)
                {
                    var transfer = slip as TransferSlipDetail;
                    if (transfer.ChangedStockStatus.Code.CodeValue != "")
                    {
                        stockStatusChange = stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == transfer.ChangedStockStatus.Code.CodeValue);
                    }
                };
                if (stockStatusChange == null)
                {
                    stockStatusChange = new StockStatus { Code = { CodeValue = "00" } };
                }
                item.StockStatusChange = stockStatusChange.ToString();
                item.StockStatusChangeVisible = true;
                if (stockStatusChange.Code.CodeValue != "00")
                {
                    item.StockStatusChangeBackGround = new Color(stockStatusChange.ColorR, stockStatusChange.ColorG, stockStatusChange.ColorB);
                }
            }
            else
            {
                // Outside status change, the status cell appears only when the status column title
                // set by SetUIItems is not empty.
                item.StockStatus = stockStatus.ToString();
                item.StockStatusVisible = StockStatusTitleLabel.Text != "";
                if (stockStatus.Code.CodeValue != "00")
                {
                    item.StockStatusBackGround = new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB);
                }
            }
            return item;
        }

        /// <summary>
        /// グリッドタップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridTapped(object sender, EventArgs e)
        {
            var grid = (Grid)sender;
            // A focused grid gets the scanner back colour and loses focus; an unfocused one turns
            // transparent and takes focus, so each tap flips between the two.
            if (grid.IsFocused)
            {
                grid.BackgroundColor = vmodel.GetResourceDictionaryColors("BarcodeScanner_BackColor");
                grid.Unfocus(); // フォーカスを解除
            }
            else
            {
                grid.BackgroundColor = vmodel.GetResourceDictionaryColors("Transparent");
                grid.Focus(); // フォーカスをセット
            }
        }

        private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ３つ目以降の入力画面では画面遷移時にプロパティ変更通知が飛んでくる可能性あり
            var mainPage = Application.Current.MainPage as AppShell;
            // Function keys arrive as a FunctionKey change on the shared view model, so every
            // subscribed page hears it; only the shell's current page that has finished loading
            // acts on it.
            if (mainPage == null || mainPage?.CurrentPage != this || !isLoaded)
            {
                return;
            }

            // F1, F3 and F4 act only when the matching footer button is visible, so hiding the
            // delete or edit button also disables its key.
            if (e.PropertyName == nameof(vmodel.FunctionKey))
            {
                switch (vmodel.FunctionKey)
                {
                    case "F1":      // 「戻る」ファンクションキー押下
                        if (BackButton.IsVisible)
                        {
                            BackButton_Clicked(null, null);
                        }
                        break;

                    case "F3":      // 「削除」ファンクションキー押下
                        if (DeleteButton.IsVisible)
                        {
                            DeleteButton_Clicked(null, null);
                        }
                        break;

                    case "F4":      // 「修正」ファンクションキー押下
                        if (CopyButton.IsVisible)
                        {
                            CopyButton_Clicked(null, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// イベントハンドラの設定
        /// </summary>
        private void SetEventHandler()
        {
            // 戻るボタン
            BackButton.Clicked += BackButton_Clicked;
            // 明細切替
            SwitchButton.Clicked += SwitchButton_Clicked;
            // 削除
            DeleteButton.Clicked += DeleteButton_Clicked;
            // 修正
            CopyButton.Clicked += CopyButton_Clicked;
            // βままだとイメージにスタイルが適応しないのでラベルを別に配置
            var gesture = new TapGestureRecognizer();
            // Each label gets its own recognizer wired to the same handler as its button, so
            // tapping the label has the same effect as pressing the button.
            gesture.Tapped += BackButton_Clicked;
            BackLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += SwitchButton_Clicked;
            SwitchLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += DeleteButton_Clicked;
            DeleteLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += CopyButton_Clicked;
            CopyLabel.GestureRecognizers.Add(gesture);
            // 選択時処理
            DetailCollectionView.SelectionChanged += OnCollectionViewSelectionChanged;
            // ItemFocusChanged comes from CustomCollectionView; its handler turns item focus into
            // selection.
            DetailCollectionView.ItemFocusChanged += OnCollectionViewItemFocusChanged;
        }

        /// <summary>
        /// スクロール中処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            CollectionView collectionView = (CollectionView)sender;

            if (collectionView.ItemsSource != null)
            {
                // 現在のアイテム数取得
                int itemsCount = collectionView.ItemsSource.Cast<object>().Count();

                // A threshold of 0 starts an extension only when the last item is visible while
                // scrolling down, or the first while scrolling up. With 20 items, a last visible
                // index of 19 gives 19 + 1 - 20 = 0 and triggers addDisplayRow.
                int threshold = 0;  // 余りアイテム数（トリガー）
                // スクロール下
                if (e.VerticalDelta > 0 && (e.LastVisibleItemIndex + 1 - itemsCount) >= threshold)
                {
                    addDisplayRow();
                }
                // スクロール上
                else if (e.VerticalDelta < 0 && e.FirstVisibleItemIndex <= threshold)
                {
                    insertDisplayRow();
                }
            }
        }

        /// <summary>
        /// 戻る（ハードウェアボタン）ボタン押下判定処理
        /// </summary>
        /// <returns>
        /// true : Base.OnBackButtonPressed() を実行しない。
        /// false : Base.OnBackButtonPressed() を実行する。
        /// </returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back button, so the page is left through its
            // own handlers, which end in PopAsync.
            return true;
        }

        /// <summary>
        /// 「戻る」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Unsubscribes before dispatching; PopAsync removes the handler again, which has no
            // effect once it is gone.
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 「明細切替」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 「削除」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteButton_Clicked(object sender, EventArgs e)
        {
            // Delete asks for confirmation in SlipDetailBrowseOperation before anything is
            // removed.
            PageStatusUpdate("EL_Delete");
        }

        /// <summary>
        /// 「修正」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyButton_Clicked(object sender, EventArgs e)
        {
            // ヘッダー選択されている場合
            if (isHeaderSelect)
            {
                // The same button edits the header when the header has focus and confirms the
                // selected line otherwise.
                PageStatusUpdate("EL_Assist");
            }
            else
            {
                PageStatusUpdate("EL_InputCompleted");
            }
        }

        /// <summary>
        /// 画面状態更新
        /// </summary>
        /// <param name="element">イベント情報</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // The helper's isPageStatusUpdate flag is true for the whole dispatch and reset in
                // finally, even when an operation throws.
                vcHelper.isPageStatusUpdate = true;
                // PageStatus has one value, which is also its default, so every call reaches
                // SlipDetailBrowseOperation.
                switch (pageStatus)
                {
                    case PageStatus.SlipDetailBrowse:
                        SlipDetailBrowseOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// ヘルプ：スリップ明細参照状態
        /// </summary>
        /// <param name="element"></param>
        private void SlipDetailBrowseOperation(string element)
        {
            try
            {
                // 明細読込
                if (element == "EL_InputCompleted" || element == "EL_Back" || element == "EL_Assist")
                {
                    // Confirm, back and header edit are held back when the helper's
                    // IsEnabledNextEvent returns false; delete is not checked here.
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_InputCompleted":          // 「確定」ボタン押下
                        {
                            if (selectedSlipDetail == null)
                            {
                                // Confirm needs a selected line; the exception is turned into an
                                // error dialog by the catch below, which leaves the page open.
                                throw new Exception("明細が選択されていません");
                            }

                            vmodel.BeepOK();
                            string viewModelString = GetViewModelString();
                            if (viewModelString != "")
                            {
                                // The chosen line is stored in SlipDetailDict under the mode key;
                                // with an empty key, as in Browse mode, nothing is stored but the
                                // page still closes.
                                vmodel.SlipDetailDict[viewModelString] = selectedSlipDetail;
                            }
                            PopAsync();
                            Task.Delay(300).Wait();
                        }
                        break;

                    case "EL_Delete":          // 「削除」ボタン押下
                        {
                            if (selectedSlipDetail == null)
                            {
                                throw new Exception("明細が選択されていません");
                            }

                            // SlipDetailDelete runs only from the dialog's yes callback; the no
                            // callback does nothing.
                            vcHelper.ShowWarningMessage("警告", "選択した明細を削除します。",
                                    () =>
                                    {
                                        // 削除処理
                                        SlipDetailDelete();
                                    },
                                    () =>
                                    {

                                    }, "はい", "いいえ");
                        }
                        break;

                    case "EL_Assist":          // 「補助」ボタン押下
                        {
                            vmodel.BeepOK();
                            TransitionHeaderEdit();
                        }
                        break;

                    case "EL_Back":            // 「戻る」ボタン押下
                        {
                            PopAsync();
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
        /// 読込状態からファンクション更新する場合
        /// </summary>
        private void SelectActivation()
        {
            // Called at the start of every ActivityInit, including the redraw after a delete.
            pageStatus = PageStatus.SlipDetailBrowse;
        }

        /// <summary>
        /// エラーハンドリング
        /// </summary>
        /// <param name="ex"></param>
        private void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // エラータイトル
            string errTitle = "エラー";
            string errMessage = "";
            // エラーメッセージを取得
            if (!vcHelper.GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                // When the helper does not supply a message, the inner exception's message is used
                // if there is one, else the outer one.
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var err = new ErrInfo();
            // A message that maps to a known ErrInfo code other than E_OK is replaced by the text
            // ErrInfo holds for that code.
            var code = ErrInfo.Code(errMessage);
            // コードが検索できたらメッセージを実装コードから取得
            if (code != ErrInfo.ErrCode.E_OK)
            {
                errMessage = err.Message(code);
            }

            // エラーメッセージ表示
            vcHelper.ShowErrorMessage(errTitle, errMessage, async () =>
            {
                // The dialog's callback chooses the exit: the two login-session messages go to the
                // logout page, a MobileResultException, thrown directly or wrapped in a
                // RestApiException carrying that type name, goes to the menu, and otherwise the
                // page closes only when closePage is true.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                    return;
                }

                // 端末処理結果例外またはセッション切れ例外の場合、メニュー画面に遷移する
                if (ex is MobileResultException ||
                    ((ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name))
                {
                    await Navigation.PushAsync(new MenuPage(), false);
                    return;
                }

                // 画面を閉じる
                if (closePage)
                {
                    PopAsync();
                }
            });
        }

        /// <summary>
        /// 画面項目設定
        /// </summary>
        private void SetUIItems()
        {
            // タイトル
            switch (operatingMode)
            {
                // Only arrival and shipment results can show the normal stock status column, and
                // only when the matching system setting allows it; an empty title text is what
                // createNewItem checks to hide the status cell.
                case Mode.ArrivalResult:       // 入荷実績
                    TitleLabel.Text = "入荷実績 - 入力中";
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusTitleLabel.Text = "状態";
                        StockStatusTitleLabel.IsVisible = true;
                    }
                    else
                    {
                        StockStatusTitleLabel.Text = "";
                    }
                    break;
                case Mode.ArrivalReturn:       // 入荷返品
                    TitleLabel.Text = "入荷返品 - 入力中";
                    break;
                case Mode.ShipmentResult:       // 出荷実績
                    TitleLabel.Text = "出荷実績 - 入力中";
                    if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                    {
                        StockStatusTitleLabel.Text = "状態";
                        StockStatusTitleLabel.IsVisible = true;
                    }
                    else
                    {
                        StockStatusTitleLabel.Text = "";
                    }
                    break;
                case Mode.ShipmentReturn:       // 出荷返品
                    TitleLabel.Text = "出荷返品 - 入力中";
                    break;
                case Mode.ShipmentWarehouse:       // 倉庫間出荷
                    TitleLabel.Text = "倉庫間出荷 - 入力中";
                    break;
                case Mode.LocationMove:       // 移動
                    TitleLabel.Text = "移動 - 入力中";
                    break;
                case Mode.StatusChange:       // 在庫状態変更
                    TitleLabel.Text = "在庫状態変更 - 入力中";
                    // Status change shows the before and after status columns under their own
                    // titles instead.
                    StockStatusTitleLabel.IsVisible = false;
                    StockStatusChangeTitleLabel.IsVisible = true;
                    break;
            }

            // 数量
            if (operatingMode == Mode.StatusChange)
            {
                // Status change uses its own quantity title label, matching the extra quantity row
                // its items get in createNewItem.
                QuantityTitleLabel.IsVisible = false;
                StatusChangeQuantityTitleLabel.Text = ItemName.Instance[Items.Quantity];
                StatusChangeQuantityTitleLabel.IsVisible = true;
            }
            else
            {
                QuantityTitleLabel.Text = ItemName.Instance[Items.Quantity];
            }

            var lot1Name = "";
            var lot2Name = "";
            var locationName = "";
            // Column titles follow the same lot and location rules as createNewItem: with
            // locations the location title is the location name, and without them a single lot's
            // name becomes the location title.
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.Lot];
                    lot2Name = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.Lot2];
                }
                locationName = ItemName.Instance[Items.Location];
            }
            else
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.Lot];
                    lot2Name = ItemName.Instance[Items.Lot2];
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationName = ItemName.Instance[Items.Lot];
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationName = ItemName.Instance[Items.Lot2];
                }
            }
            // Both lot titles are hidden when no lot name was chosen; otherwise they keep their
            // current visibility and an unused second title shows empty text.
            if (lot1Name == "" && lot2Name == "")
            {
                Lot1TitleLabel.IsVisible = Lot2TitleLabel.IsVisible = false;
            }
            Lot1TitleLabel.Text = lot1Name;
            Lot2TitleLabel.Text = lot2Name;

            // Move mode uses a separate location title label for the "location → changed location"
            // text in each row.
            if (operatingMode == Mode.LocationMove)
            {
                LocationMoveTitleLabel.Text = locationName;
                LocationMoveTitleLabel.IsVisible = true;
                LocationTitleLabel.IsVisible = false;
            }
            else
            {
                LocationTitleLabel.Text = locationName;
                LocationMoveTitleLabel.IsVisible = false;
                if (operatingMode == Mode.StatusChange)
                {
                    // In status change the location title hides when neither location nor any lot
                    // is used, and the unit title always hides.
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        !CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        !CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationTitleLabel.IsVisible = false;
                    }
                    UnitTitleLabel.IsVisible = false;
                }
                else
                {
                    LocationTitleLabel.IsVisible = true;
                }
            }

            // 削除
            DeleteLabel.Text = "削除";
            // 修正
            CopyLabel.Text = "修正";

            // SLIP画面ヘッダー部
            SetHeaderInfoLayout(operatingMode, ResultSlip);

            // フッターボタン（戻る）
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            // フッターボタン（明細切替）
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            // フッターボタン（削除）
            vcHelper.SetFooterMenuBackColor(DeleteButton, DeleteLabel, 3);
            // フッターボタン（修正）
            vcHelper.SetFooterMenuBackColor(CopyButton, CopyLabel, 4);
        }

    /// <summary>
    /// 明細を削除する
    /// </summary>
    private void SlipDetailDelete()
    {
        // Removes selectedSlipDetail, rebuilds the stored copy of the lines and redraws the page
        // through ActivityInit with isAfterDelete set.
        if (selectedSlipDetail == null)
        {
            throw new Exception("明細が選択されていません");
        }

        // 数量カウントアップなら、明細をそのまま削除
        // 数量カウントアップでなければ、サーバをコールし、それを元に再結果追加
        if (this.isQuantityCountUp == true)
        {
            // In count-up mode the slip exists only on the device, so the line is dropped from the
            // local list and no server call is made. The lines beyond 300 that the list does not
            // show are taken back from the stored copy first, so they are kept.
            SlipDetailList.AddRange(vmodel.SlipDetailListOfDict[GetViewModelString()].Skip(SlipDetailList.Count));
            // Remove looks up the selected line, which OnCollectionViewSelectionChanged took from
            // SlipDetailList itself.
            SlipDetailList.Remove(this.selectedSlipDetail);

            // 明細Noを振りなおし
            int detail_no = 0;
            foreach (SlipDetail detail in SlipDetailList)
            {
                detail.DetailNo = detail_no + 1;
                detail_no++;
            }
        }
        else
        {
            // Outside count-up mode the server removes the line and the slip is reloaded; each
            // mode pairs its slip and line types with the matching removal call.
            switch (this.operatingMode)
            {
                case Mode.ArrivalResult:
                    {
                        ArrivalResultSlip target_slip = this.ResultSlip as ArrivalResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Arrival_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    // The reloaded lines replace SlipDetailList, while ResultSlip keeps the copy
                    // from before the delete.
                    ResultSlip slip1 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip1).Details;
                    break;

                case Mode.ArrivalReturn:
                    {
                        ArrivalResultSlip target_slip = this.ResultSlip as ArrivalResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Arrival_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }
                    
                    ResultSlip slip2 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip2).Details;
                    break;

                // The three shipment modes share the shipment removal call.
                case Mode.ShipmentResult:
                    {
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip3 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip3).Details;
                    break;

                case Mode.ShipmentReturn:
                    {
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip4 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip4).Details;
                    break;

                case Mode.ShipmentWarehouse:
                    {
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip5 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip5).Details;
                    break;

                // Move and status change both delete through the transfer removal call.
                case Mode.LocationMove:
                    {
                        TransferSlip target_slip = this.ResultSlip as TransferSlip;
                        TransferSlipDetail delete_detail = this.selectedSlipDetail as TransferSlipDetail;

                        ZSAPIAccess.Transfer_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip6 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip6).Details;
                    break;

                case Mode.StatusChange:
                    {
                        TransferSlip target_slip = this.ResultSlip as TransferSlip;
                        TransferSlipDetail delete_detail = this.selectedSlipDetail as TransferSlipDetail;

                        ZSAPIAccess.Transfer_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip7 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip7).Details;
                    break;


            }
        }

        // The stored copy is rebuilt from the current list in both modes, so the next ActivityInit
        // and other pages see the line removed.
        List<SlipDetail> addList = new List<SlipDetail>();

        SlipDetail detailCloned;

        for(int i = 0; i < this.SlipDetailList.Count; i ++)
        {
            detailCloned = this.SlipDetailList[i].Clone() as SlipDetail;//　詳細行をそのまま使うと、元となるSlipDetailが書き換えられてしまうため、ディープコピーして新しいものを作っています
            addList.Add(detailCloned);
        }

        string key = this.GetViewModelString();// 辞書キー取得（店舗得意先コード＋商品コード）

        // With an empty key, as in Browse mode, the stored copy is left as it was.
        if (key != "")
        {
            this.vmodel.SlipDetailListOfDict[key] = addList;//　ViewModelに登録されてる明細情報の更新
        }

        // 削除後画面遷移準備
        this.isAfterDelete = true;

        // In count-up mode ActivityInit reads the rebuilt copy back from the view model; otherwise
        // it skips the server fetch because isAfterDelete is set. Either way it rebuilds the rows
        // and selects the first row of the window.
        this.ActivityInit();
    }

    /// <summary>
    /// 見出し欄（上部の表示欄）に表示するデータを設定
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="resultSlip"></param>
    private void SetHeaderInfoLayout(Mode mode, ResultSlip resultSlip)
    {
        // Without a header slip both header containers are hidden and every header value is
        // cleared.
        if (resultSlip == null)
        {
            this.HeaderInfoStackLayout.IsVisible = false;
            this.HeaderInfoGrid.IsVisible = false;
            this.PartnerLabel.Text = "";
            this.ReceiverLabel.Text = "";
            this.WorkNoLabel.Text = "";
            this.OriginalNoLabel.Text = "";
            this.OutlineLabel.Text = "";
            return;
        }
        
        // Decides which header fields are visible per mode; the values themselves are filled later
        // by SetHeaderInfoValues.
        this.HeaderInfoGrid.IsVisible = true;
        switch (mode)
        {
            default:
            {
                // Browse keeps the grid visible without changing the visibility of any field.
                break;
            }

            case Mode.ArrivalResult:
            {

                // 得意先コード
                this.PartnerTitleLabel.Text
                    = ItemName.Instance[Items.Supplier];

                // With header input enabled the partner always shows, while work number, original
                // number and outline follow the device preferences; arrival slips never show a
                // receiver.
                if(this.isInputHeader)
                {
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    //伝票を見出し入力からの起動
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultWorkNo", false) == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultOutline", false) == true ? true : false;

                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.WorkNo_A];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.OriginalNo_A]; 
                }
                else
                {
                    // Without header input only the partner line can show, and only when an
                    // initial supplier code is saved in the preferences.
                    string supplierCode = Preferences.Get("InitialSupplierCode", "");

                    if(supplierCode != "")
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = true;
                        this.PartnerLabel.IsVisible = true;
                    }
                    else
                    {
                        this.HeaderInfoStackLayout.IsVisible = false;
                        this.PartnerTitleLabel.IsVisible = false;
                        this.PartnerLabel.IsVisible = false;
                    }

                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                }
                
                break;
            }

            case Mode.ArrivalReturn:
                {

                    // 得意先コード
                    this.PartnerTitleLabel.Text
                        = ItemName.Instance[Items.Supplier];

                    // Arrival return mirrors arrival result with its own preference keys.
                    if (this.isInputHeader)
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnWorkNo", false) == true ? true : false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnOriginalNo", false) == true ? true : false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnOutline", false) == true ? true : false;

                        this.WorkNoTitleLabel.Text
                        = ItemName.Instance[Items.WorkNo_A];

                        this.OriginalNoTitleLabel.Text
                            = ItemName.Instance[Items.OriginalNo_A];
                    }
                    else
                    {
                        string supplierCode = Preferences.Get("InitialSupplierCode", "");

                        if (supplierCode != "")
                        {
                            this.HeaderInfoStackLayout.IsVisible = true;
                            this.PartnerTitleLabel.IsVisible = true;
                            this.PartnerLabel.IsVisible = true;
                        }
                        else
                        {
                            this.HeaderInfoStackLayout.IsVisible = false;
                            this.PartnerTitleLabel.IsVisible = false;
                            this.PartnerLabel.IsVisible = false;
                        }

                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                    }

                    break;
                }

            case Mode.ShipmentResult:
            {

                // Shipment modes add a receiver field that follows its own preference key.
                if (this.isInputHeader)
                {
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultReceiverCode", false) == true ? true : false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultWorkNo", false)
                        == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultOutline", false) == true ? true : false;

                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.WorkNo_S];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.OriginalNo_S];
                }
                else
                {
                    // Without header input the partner shows only when an initial customer code is
                    // saved in the preferences.
                    string customerCode = Preferences.Get("InitialCustomerCode", "");

                    if (customerCode != "")
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = true;
                        this.PartnerLabel.IsVisible = true;
                    }
                    else
                    {
                        this.HeaderInfoStackLayout.IsVisible = false;
                        this.PartnerTitleLabel.IsVisible = false;
                        this.PartnerLabel.IsVisible = false;
                    }

                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                }

                break;
            }

            case Mode.ShipmentReturn:
                {

                    if (this.isInputHeader)
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnReceiverCode", false) == true ? true : false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnWorkNo", false) == true ? true : false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnOriginalNo", false) == true ? true : false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnOutline", false) == true ? true : false;

                        this.WorkNoTitleLabel.Text
                        = ItemName.Instance[Items.WorkNo_S];

                        this.OriginalNoTitleLabel.Text
                            = ItemName.Instance[Items.OriginalNo_S];
                    }
                    else
                    {
                        string customerCode = Preferences.Get("InitialCustomerCode", "");

                        if (customerCode != "")
                        {
                            this.HeaderInfoStackLayout.IsVisible = true;
                            this.PartnerTitleLabel.IsVisible = true;
                            this.PartnerLabel.IsVisible = true;
                        }
                        else
                        {
                            this.HeaderInfoStackLayout.IsVisible = false;
                            this.PartnerTitleLabel.IsVisible = false;
                            this.PartnerLabel.IsVisible = false;
                        }

                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                    }

                    
                    break;
                }

            case Mode.ShipmentWarehouse:
                {
                    // Warehouse shipment does not check isInputHeader, which IsInputHeader sets
                    // true for it anyway, and shows the partner line for the target warehouse.
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseWorkNo", false) == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseOutline", false) == true ? true : false;

                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.WorkNo_S];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.OriginalNo_S];
                    break;
                }

            case Mode.LocationMove:
                {
                    // Move and status change show no slip header.
                    this.HeaderInfoStackLayout.IsVisible = false;
                    this.HeaderInfoGrid.IsVisible = false;
                    break;
                }

            case Mode.StatusChange:
                {
                    this.HeaderInfoStackLayout.IsVisible = false;
                    this.HeaderInfoGrid.IsVisible = false;
                    break;
                }
        }
    }

    /// <summary>
    /// Fills the header labels from the slip. Partner and receiver show as "code:name", or just the
    /// name when the code is blank: code 100 with name Main gives "100:Main".
    /// </summary>
    void SetHeaderInfoValues(Mode mode, ResultSlip resultSlip)
    {
        if (resultSlip == null)
        {
            HeaderInfoStackLayout.IsVisible = false;
            HeaderInfoGrid.IsVisible = false;

            PartnerLabel.Text = "";
            ReceiverLabel.Text = "";
            WorkNoLabel.Text = "";
            OriginalNoLabel.Text = "";
            OutlineLabel.Text = "";
            return;
        }
        // Modes without a case here leave the label text unchanged.
        switch (mode)
        {
            case Mode.ArrivalResult:
                {
                    ArrivalResultSlip arrivalResultSlip = (ArrivalResultSlip)resultSlip;
                    PartnerLabel.Text = $"{((arrivalResultSlip.Supplier.Code.CodeValue == "" ? $"" : $"{arrivalResultSlip.Supplier.Code.CodeValue}:") + arrivalResultSlip.Supplier.ShortNameOrCombinedName)}";
                    WorkNoLabel.Text = $"{arrivalResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{arrivalResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{arrivalResultSlip.Outline}";
                }
                break;
            case Mode.ArrivalReturn:
                {
                    ArrivalResultSlip arrivalResultSlip = (ArrivalResultSlip)resultSlip;
                    PartnerLabel.Text = $"{((arrivalResultSlip.Supplier.Code.CodeValue == "" ? $"" : $"{arrivalResultSlip.Supplier.Code.CodeValue}:") + arrivalResultSlip.Supplier.ShortNameOrCombinedName)}";
                    WorkNoLabel.Text = $"{arrivalResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{arrivalResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{arrivalResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentResult:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    PartnerLabel.Text = $"{((shipmentResultSlip.Customer.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Customer.Code.CodeValue}:") + shipmentResultSlip.Customer.ShortNameOrCombinedName)}";
                    ReceiverLabel.Text = $"{((shipmentResultSlip.Receiver.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Receiver.Code.CodeValue}:") + shipmentResultSlip.Receiver.ShortNameOrCombinedName)}";

                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentReturn:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    PartnerLabel.Text = $"{((shipmentResultSlip.Customer.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Customer.Code.CodeValue}:") + shipmentResultSlip.Customer.ShortNameOrCombinedName)}";
                    ReceiverLabel.Text = $"{((shipmentResultSlip.Receiver.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Receiver.Code.CodeValue}:") + shipmentResultSlip.Receiver.ShortNameOrCombinedName)}";

                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentWarehouse:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    // Warehouse shipment shows the target warehouse in the partner field and
                    // clears the receiver.
                    PartnerLabel.Text = $"{((shipmentResultSlip.TargetWarehouse.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.TargetWarehouse.Code.CodeValue}:") + shipmentResultSlip.TargetWarehouse.Name)}";
                    ReceiverLabel.Text = "";
                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
        }
    }

    /// <summary>
    /// Reports whether the mode has an editable slip header: the four arrival and shipment modes
    /// ask CommonFunc.IsInputHeader with the mode's title, warehouse shipment always has one, and
    /// move and status change never do.
    /// </summary>
    bool IsInputHeader(Mode mode)
    {
        // The switch reads the field, not mode, so operatingMode must be set before calling, as
        // the constructor does.
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
                if (CommonFunc.IsInputHeader("入荷実績", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ArrivalReturn:
                if (CommonFunc.IsInputHeader("入荷返品", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentResult:
                if (CommonFunc.IsInputHeader("出荷実績", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentReturn:
                if (CommonFunc.IsInputHeader("出荷返品", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentWarehouse:
                return true;
            case Mode.LocationMove:
                return false;
            case Mode.StatusChange:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Header focus switches the footer into header-edit mode: the row selection is cleared, delete
    /// hides and the edit button shows as "ヘッダ修正", so CopyButton_Clicked sends EL_Assist.
    /// </summary>
    void OnHeaderSelectChange(bool hasFocus, object s)
    {
        if (hasFocus)
        {
            //フォーカス

            isHeaderSelect = true;
            DetailCollectionView.SelectedItem = null;

            // default(Mode) is Browse, where the footer buttons are left alone.
            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == true)
                {
                    DeleteButton.IsVisible = false;
                    DeleteLabel.IsVisible = false;
                }
                if (CopyButton.IsVisible == false)
                {
                    CopyButton.IsVisible = true;
                    CopyLabel.IsVisible = true;
                    CopyLabel.Text = "ヘッダ修正";
                }
                return;
            }
        }
        else
        {
            //フォーカス削除
            if (CopyButton.IsEnabled == true)
            {
                // isHeaderSelect clears on focus loss only while the edit button is enabled, so
                // the flag set by TransitionHeaderEdit survives focus changes while the buttons
                // are disabled.
                isHeaderSelect = false;
            }

            if (DeleteButton.IsVisible == true)
            {
                DeleteButton.IsVisible = false;
                DeleteLabel.IsVisible = false;
            }

            if (operatingMode != default(Mode))
            {
                if (CopyButton.IsVisible == true)
                {
                    CopyButton.IsVisible = false;
                    CopyLabel.IsVisible = false;
                    CopyLabel.Text = "修正";
                }
                return;
            }
        }
    }

    /// <summary>
    /// Selecting a row records its line and shows delete and edit; clearing the selection hides
    /// both. Browse mode leaves the buttons alone in both cases.
    /// </summary>
    void OnCollectionViewSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var newValue = e.CurrentSelection.FirstOrDefault();

        //ItemsView内のアイテムが選択された場合はアイテムに格納したインデックスを取得
        if (newValue != null)
        {
            //ヘッダがフォーカスの場合はフォーカスを外す
            HeaderInfoStackLayout.Unfocus();
            isHeaderSelect = false;

            //明細の選択インデックスを取得し、View上の明細リストを最新にする
            var item = newValue as SlipDetailItem;
            // item.Index is a SlipDetailList position, not a position in SlipDetailItems, so it
            // stays valid after insertDisplayRow puts rows in front.
            selectedSlipDetail = SlipDetailList[item.Index];

            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == false)
                {
                    DeleteButton.IsVisible = true;
                    DeleteLabel.IsVisible = true;
                }
                if (CopyButton.IsVisible == false)
                {
                    CopyButton.IsVisible = true;
                    CopyLabel.IsVisible = true;
                }
                CopyLabel.Text = "修正";
                return;
            }
        }
        else
        {
            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == true)
                {
                    DeleteButton.IsVisible = false;
                    DeleteLabel.IsVisible = false;
                }
                if (CopyButton.IsVisible == true)
                {
                    CopyButton.IsVisible = false;
                    CopyLabel.IsVisible = false;
                    CopyLabel.Text = "修正";
                }
                return;
            }
        }
    }

    void OnCollectionViewItemFocusChanged(object? sender, CustomCollectionView.FocusChangedEventArgs e)
    {
        // A negative index means no item has focus; otherwise the focused item is selected, which
        // goes through OnCollectionViewSelectionChanged.
        if (e.Index >= 0)
        {
            //選択状態になると、GestureRecognizerもリセットされるので
            //ItemsView内のアイテムを直接選択して、アイテム選択状態を発生させる
            var selectingItem = SlipDetailItems.ElementAt(e.Index);
            DetailCollectionView.SelectedItem = selectingItem;
        }
    }

    void TransitionHeaderEdit()
    {
        try
        {
            // isHeaderSelect is forced true so the header stays the edit target, and the buttons
            // stay disabled until the header page has been pushed.
            isHeaderSelect = true;

            TransitionButtonEnabled(false);

            var resultSlip = GetViewModelResultSlip();
            // A missing cached slip returns with the buttons enabled again.
            if (resultSlip == null)
            {
                TransitionButtonEnabled(true);
                return;
            }

            // Result modes pass slipType 1 and the count-up flag; return modes pass 2 and false.
            int slipType = 0;
            switch (operatingMode)
            {
                // Move and status change have no header page.
                case Mode.LocationMove:
                    break;  //入力画面なし
                case Mode.StatusChange:
                    break;  //入力画面なし

                case Mode.ArrivalResult:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 1;
                        var vpage = new ArrivalHeaderPage(slipType, ArrivalHeaderPage.Mode.Edit, isQuantityCountUp);
                        // HeaderEditResult reloads the header from the view model when the header
                        // page reports back.
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        // Buttons are enabled again only after the push completes.
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ArrivalReturn:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 2;
                        var vpage = new ArrivalHeaderPage(slipType, ArrivalHeaderPage.Mode.Edit, false);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentResult:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 1;
                        var vpage = new ShipmentHeaderPage(slipType, ShipmentHeaderPage.Mode.Edit, isQuantityCountUp);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentReturn:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 2;
                        var vpage = new ShipmentHeaderPage(slipType, ShipmentHeaderPage.Mode.Edit, false);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentWarehouse:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var vpage = new ShipmentWarehouseHeaderPage(ShipmentWarehouseHeaderPage.Mode.Edit);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
            }
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    void HeaderEditResult()
    {
        // Skipped during automatic logout.
        if (AutoLogoutManager.IsAutoLogOut == true)
            return;

        // Reads the header slip again from SlipDict and redraws its layout and values; the line
        // list is left as it was.
        ResultSlip = GetViewModelResultSlip();
        SetHeaderInfoLayout(operatingMode, ResultSlip);
        SetHeaderInfoValues(operatingMode, ResultSlip);
    }

    public Microsoft.Maui.Controls.InputView GetCurrentEntry()
    {
        // This page offers no input view.
        return null;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        // The scanner target stays at Default.
        return ScannerTargetItem.Default;
    }

    ResultSlip GetViewModelResultSlip()
    {
        var key = GetViewModelString();
        if (key != "")
        {
            // The as cast yields null when the stored object is not a ResultSlip.
            return vmodel.SlipDict[key] as ResultSlip;
        }
        return null;
    }

    ResultSlip GetResultSlip(ResultSlip resultSlip)
    {
        if (resultSlip == null)
        {
            // This MobileResultException leads ExceptionHandling to the menu page.
            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
        }

        ResultSlip serverResultSlip = null;
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
                // Each mode reloads the slip by its RegistToken through the arrival, shipment or
                // transfer select call.
                serverResultSlip = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ArrivalReturn:
                serverResultSlip = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentResult:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentReturn:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentWarehouse:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.LocationMove:
                serverResultSlip = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.StatusChange:
                serverResultSlip = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
        }

        // A missing server slip is an error only when the cached slip had lines; an empty cached
        // slip returns null and the caller keeps its current list.
        if (serverResultSlip == null && resultSlip.Details.Count > 0)
        {
            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
        }

        if (serverResultSlip != null)
        {
            //品目を再取得
            if (vmodel.MasterListOfDict["Q_Article"] != null)
            {
                // Server lines get the cached master article with the same barcode; lines with no
                // match keep the article the server sent.
                var articleMaster = vmodel.MasterListOfDict["Q_Article"].Select(x => x as Article).ToList();
                foreach (var d in serverResultSlip.Details)
                {
                    var code = d.Article.Barcode.CodeValue;
                    var article = articleMaster.FirstOrDefault(x => x.Barcode.CodeValue  == code);
                    if (article != null)
                    {
                        d.Article = article;
                    }
                }
            }

            if (operatingMode == Mode.ArrivalResult || operatingMode == Mode.ArrivalReturn)
            {
                var arrivalResultSlip = serverResultSlip as ArrivalResultSlip;
                //入荷先を再取得
                if (arrivalResultSlip.Supplier.Code.CodeValue != "")
                {
                    // Supplier, customer and receiver are reloaded from the server by code when
                    // the code is not blank; blank codes keep what the slip carried.
                    arrivalResultSlip.Supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(arrivalResultSlip.Supplier.Code.CodeValue));
                }
            }
            else if (operatingMode == Mode.ShipmentResult || operatingMode == Mode.ShipmentReturn)
            {
                var shipmentResultSlip = serverResultSlip as ShipmentResultSlip;
                //出荷先を再取得
                if (shipmentResultSlip.Customer.Code.CodeValue != "")
                {
                    shipmentResultSlip.Customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(shipmentResultSlip.Customer.Code.CodeValue));
                }
                //届け先を再取得
                if (shipmentResultSlip.Receiver.Code.CodeValue != "")
                {
                    shipmentResultSlip.Receiver = ZSAPIAccess.Receiver_Select(vmodel.LoginStatus, new ReceiverCode(shipmentResultSlip.Receiver.Code.CodeValue));
                }
            }
        }

        return serverResultSlip;
    }

    string GetViewModelString()
    {
        // Modes share keys by slip kind, so arrival result and return read and write the same
        // entries. Browse gets an empty key, which GetViewModelResultSlip, confirm and delete
        // treat as nothing stored.
        string vmodelString = "";
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
            case Mode.ArrivalReturn:
                vmodelString = "Q_ArrivalSlip";
                break;
            case Mode.ShipmentResult:
            case Mode.ShipmentReturn:
            case Mode.ShipmentWarehouse:
                vmodelString = "Q_ShipmentSlip";
                break;
            case Mode.LocationMove:
            case Mode.StatusChange:
                vmodelString = "Q_TransferSlip";
                break;
        }
        return vmodelString;
    }

    void TransitionButtonEnabled(bool isEnabled = true)
    {
        //戻るボタン
        BackButton.IsEnabled = isEnabled;
        // Each button and its tap label are switched together; the switch button is not affected.
        BackLabel.IsEnabled = isEnabled;

        //削除ボタン
        DeleteButton.IsEnabled = isEnabled;
        DeleteLabel.IsEnabled = isEnabled;

        //コピーボタン
        CopyButton.IsEnabled = isEnabled;
        CopyLabel.IsEnabled = isEnabled;
    }

    void PopAsync()
    {
        // Clears the page's lists and selection, then unsubscribes the view-model, collection-view
        // and button handlers before popping without animation.
        SlipDetailList.Clear();
        SlipDetailItems.Clear();
        DetailCollectionView.ItemsSource = null;
        selectedSlipDetail = null;
        ResultSlip = null;

        //画面ごとに初期化
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;

        DetailCollectionView.SelectionChanged -= OnCollectionViewSelectionChanged;
        DetailCollectionView.ItemFocusChanged -= OnCollectionViewItemFocusChanged;

        BackButton.Clicked -= BackButton_Clicked;
        SwitchButton.Clicked -= SwitchButton_Clicked;
        DeleteButton.Clicked -= DeleteButton_Clicked;
        CopyButton.Clicked -= CopyButton_Clicked;

        BackLabel.GestureRecognizers.Clear();
        SwitchButton.GestureRecognizers.Clear();
        DeleteButton.GestureRecognizers.Clear();
        CopyButton.GestureRecognizers.Clear();

        // The collection view is disposed before the helper's unload and the pop.
        DetailCollectionView.Dispose();

        //全画面共通の初期化
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // AfterDisappearing, when set by the caller, runs each time the page disappears, not only
        // when it is popped.
        AfterDisappearing?.Invoke();
    }

    /// <summary>
    /// 入出庫ワークフローにおける伝票明細一覧ページ
    /// </summary>

    #region 列挙型

    /// <summary>
    /// 画面起動モード
    /// </summary>
    public enum Mode
    {
        /// <summary>参照</summary>
        Browse,
        /// <summary>入荷検品</summary>
        ArrivalResult,
        /// <summary>入庫返品</summary>
        ArrivalReturn,
        /// <summary>出庫検品</summary>
        ShipmentResult,
        /// <summary>出庫返品</summary>
        ShipmentReturn,
        /// <summary>倉庫出庫</summary>
        ShipmentWarehouse,
        /// <summary>ロケ移動</summary>
        LocationMove,
        /// <summary>状態変更</summary>
        StatusChange,
    }

    /// <summary>
    /// 画面遷移状態
    /// </summary>
    private enum PageStatus
    {
        /// <summary>伝票明細一覧照会状態</summary>
        SlipDetailBrowse
    }

    #endregion
}


/// <summary>
/// 表示対象の伝票明細1項目
/// </summary>
public class SlipDetailItem
{
    /// <summary>
    /// 伝票明細オブジェクト
    /// </summary>
    public SlipDetail? SlipDetail { get; set; }
    /// <summary>
    /// 項目Index番号
    /// </summary>
    public int Index { get; set; } = 0;
    /// <summary>
    /// 数量行数
    /// </summary>
    public int QuantityRowCount { get; set; } = 0;
    /// <summary>
    /// 先頭列の区切行数
    /// </summary>
    public int BorderRowCount { get; set; } = 0;
    /// <summary>
    /// 明細番号
    /// </summary>
    public string? DetailNo { get; set; }
    /// <summary>
    /// 商品画像
    /// </summary>
    public ImageSource? ArticleImage { get; set; }
    /// <summary>
    /// 商品画像 表示制御
    /// </summary>
    public bool ArticleImageVisible { get; set; } = false;
    /// <summary>
    /// キーコード
    /// </summary>
    public string? KeyCode { get; set; }
    /// <summary>
    /// 商品コード
    /// </summary>
    public string? ArticleCode { get; set; }
    /// <summary>
    /// 商品コード 表示制御
    /// </summary>
    public bool ArticleCodeVisible { get; set; } = true;
    /// <summary>
    /// 商品名
    /// </summary>
    public string? ArticleName { get; set; }
    /// <summary>
    /// 商品名 最大表示行数
    /// </summary>
    public int ArticleNameMaxLines { get; set; }
    /// <summary>
    /// ロット情報1
    /// </summary>
    public string? Lot1 { get; set; }
    /// <summary>
    /// ロット情報1 表示制御
    /// </summary>
    public bool Lot1Visible { get; set; } = true;
    /// <summary>
    /// ロット情報2
    /// </summary>
    public string? Lot2 { get; set; }
    /// <summary>
    /// ロット情報2 表示制御
    /// </summary>
    public bool Lot2Visible { get; set; } = true;
    /// <summary>
    /// ロケーション
    /// </summary>
    public string? Location { get; set; }
    /// <summary>
    /// ロケーション 表示制御
    /// </summary>
    public bool LocationVisible { get; set; } = false;
    /// <summary>
    /// 数量
    /// </summary>
    public string? Quantity { get; set; }
    /// <summary>
    /// 数量 表示制御
    /// </summary>
    public bool QuantityVisible { get; set; } = false;
    /// <summary>
    /// 単位名
    /// </summary>
    public string? Unit { get; set; }
    /// <summary>
    /// 単位名 表示制御
    /// </summary>
    public bool UnitVisible { get; set; } = false;
    /// <summary>
    /// 在庫状態(名)
    /// </summary>
    public string? StockStatus { get; set; }
    /// <summary>
    /// 在庫状態 表示制御
    /// </summary>
    public bool StockStatusVisible { get; set; } = false;
    /// <summary>
    /// 在庫状態背景色
    /// </summary>
    public Color? StockStatusBackGround { get; set; }
    /// <summary>
    /// 状態変更後在庫状態(名)
    /// </summary>
    public string? StockStatusChange { get; set; }
    /// <summary>
    /// 状態変更後在庫状態 表示制御
    /// </summary>
    public bool StockStatusChangeVisible { get; set; } = false;
    /// <summary>
    /// 状態変更後在庫状態背景色
    /// </summary>
    public Color? StockStatusChangeBackGround { get; set; }
}

