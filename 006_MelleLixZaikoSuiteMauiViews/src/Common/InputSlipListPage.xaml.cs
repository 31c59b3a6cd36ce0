using CommunityToolkit.Maui.Core.Extensions;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Process;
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
    private PartialMethods.PlatformService ps;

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
        // The page subscribes to the shared singleton view model, so its property changes reach
        // this page.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        operatingMode = mode;
        isQuantityCountUp = isCountUp;
        // This decides whether the header area takes focus handling.
        isInputHeader = IsInputHeader(operatingMode);
        // 画面表示イベントシーケンスは Loaded → OnAppearing
        Loaded += (_, _) =>
        {
            try
            {
                //GotFocusイベントはローダー起動時取得できないのでLoadedイベントで登録
                if (isInputHeader)
                {
                    // Focus handling for the header area is registered here because GotFocus is
                    // not available while the page is loading.
                    ps.SetFocusChangeOnStackLayout(HeaderInfoStackLayout, OnHeaderSelectChange);
                }

                // Loaded can fire again when the page is shown again. Only the first time
                // initializes the page; any later time pops it.
                if (!isLoaded)
                {
                    SetEventHandler();
                    ActivityInit();
                    isLoaded = true;
                }
                else
                {
                    PopAsync();
                }
            }
            catch (Exception ex)
            {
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
        try
        {
            //インジケーター表示
            ps.ShowIndicator(this);

            //ボタン活性制御
            SelectActivation();
            ArticleTitleLabel.IsVisible = true;
            NotDataViewTemplete.IsVisible = false;

            ResultSlip = GetViewModelResultSlip();
            SetUIItems();

            // Server and master reads run off the UI thread. All control updates go back through
            // the main thread.
            Task.Run(() =>
            {
                try
                {
                    //コードを保存する為のキーを取得
                    string key = GetViewModelString();

                    //在庫状態マスタ取得
                    if (vmodel.StockStatusList != null)
                    {
                        stockStatusAllObjectList = vmodel.StockStatusList;
                    }
                    else
                    {
                        stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        vmodel.StockStatusList = stockStatusAllObjectList;
                    }

                    //定点UPの場合
                    if (isQuantityCountUp)
                    {
                        //取得済みの情報がある場合、取得済みの情報を参照
                        if (vmodel.SlipDetailListOfDict[key] != null)
                        {
                            SlipDetailList = vmodel.SlipDetailListOfDict[key];
                            List<SlipDetail> copyList = new List<SlipDetail>();
                            for (int i = 0; i < SlipDetailList.Count; i++)
                            {
                                copyList.Add(SlipDetailList[i].Clone() as SlipDetail);
                            }
                            // From here on, changes the page makes to SlipDetailList do not reach
                            // the stored copy.
                            vmodel.SlipDetailListOfDict[key] = copyList;
                        }
                    }
                    else
                    {
                        if (isAfterDelete == false)
                        {
                            // Lines are read again from the server, except when returning after a
                            // delete.
                            ResultSlip detail = GetResultSlip(ResultSlip);
                            if (detail != null)
                            {
                                ResultSlip = detail;
                                SlipDetailList = detail.Details;
                                List<SlipDetail> copyList = new List<SlipDetail>();
                                for (int i = 0; i < detail.Details.Count; i++)
                                {
                                    copyList.Add(detail.Details[i].Clone() as SlipDetail);
                                }
                                // The dictionary stores clones, so the lines this page shows and
                                // changes stay apart from the stored snapshot.
                                vmodel.SlipDetailListOfDict[key] = copyList;
                            }
                        }
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        //ヘッダ情報
                        SetHeaderInfoValues(operatingMode, ResultSlip);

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

                                isAfterDelete = false;
                            }
                        }
                        else
                        {
                            // The first page shows at most 20 rows. Scrolling adds 50 rows at a
                            // time.
                            displayCount = (int)Math.Min(SlipDetailList.Count, 20);

                            int topIndex = 0;
                            int setIndex = 0;
                            int? ordinaryIndex = vmodel.DetailNo;

                            // DetailNo is read once and then cleared, so a later load does not
                            // jump back to the same row.
                            if (ordinaryIndex != null)
                            {
                                topIndex = (int)vmodel.DetailNo;

                                //取得したら毎回判定消しておく
                                vmodel.DetailNo = null;
                            }

                            var list = new List<SlipDetailItem>();
                            if (SlipDetailList.Count > 0)
                            {
                                //先に画像だけ取得しておく
                                if (vmodel.SystemSettings.SearchConditionShowPicture)
                                {
                                    // Article images are cached in the background, each distinct
                                    // URL once. Rows that have no image URL are skipped.
                                    Task.Run(() =>
                                    {
                                        //画像のURLを取得
                                        List<string> urls = new List<string>();
                                        for (int i = 0; i < SlipDetailList.Count; i++)
                                        {
                                            SlipDetail detail = SlipDetailList[i];
                                            string url = CommonFunc.GetArticleImageURL(detail.Article);
                                            if (url != "" && !urls.Contains(url))
                                            {
                                                urls.Add(url);
                                            }
                                        }
                                        //引数で指定したURL分の画像をキャッシュしておく
                                        if (urls.Count > 0)
                                        {
                                            vcHelper.GetCashImage(urls);
                                        }

                                    });
                                }

                                //フォーカス当てる用のIndex情報
                                int from = 0;
                                int to = displayCount;

                                if (topIndex != 0)
                                {
                                    //フォーカスカーソルを持ってくる
                                    int selectIndex = topIndex - 1;
                                    // The window reaches up to 10 rows on each side of the chosen
                                    // row, so about 20 rows are built at first, the same as the
                                    // normal first load.
                                    int width = 10;
                                    from = selectIndex - width;
                                    to = Math.Min(SlipDetailList.Count, selectIndex + width);

                                    // setIndex is where the chosen row sits inside the built
                                    // window, which is also its position in list and in
                                    // SlipDetailItems.
                                    setIndex = selectIndex - from;

                                    // Near the top of the slip, shift the window down so it still
                                    // holds about 20 rows. For example, with DetailNo 4 in 100
                                    // rows: selectIndex 3, from -7 becomes 0, to becomes min(100,
                                    // 13 + 7) = 20, and setIndex is 3.
                                    if (from < 0)
                                    {
                                        to = Math.Min(SlipDetailList.Count, to + (from * -1));
                                        from = 0;
                                        setIndex = selectIndex - from;
                                    }
                                    else if (selectIndex + width > SlipDetailList.Count)
                                    {
                                        from -= (selectIndex + width) - SlipDetailList.Count;
                                        // In a short slip, shifting up can push from below zero.
                                        // Clamp it to 0 and let the window cover the whole slip.
                                        if (from < 0)
                                        {
                                            to = Math.Min(SlipDetailList.Count, to + (from * -1));
                                            from = 0;
                                        }
                                        setIndex = selectIndex - from;
                                    }
                                }

                                for (int i = (int)from; i < to; i++)
                                {
                                    SlipDetail detail = SlipDetailList[i];
                                    SlipDetailItem item = createNewItem(detail, i);

                                    SlipDetailItems.Add(item);
                                    list.Add(item);
                                }

                                DetailCollectionView.ItemsSource = SlipDetailItems;

                                // slipIndexFrom is the index of the next row to insert above the
                                // window, or -1 when row 0 is already shown. insertDisplayRow
                                // stops at -1.
                                slipIndexFrom = Math.Max(-1, (int)from - 1);
                                // slipIndexTo is exclusive and is the next index addDisplayRow
                                // appends from.
                                slipIndexTo = to;
                            }

                            // Scroll to the first shown item. The chosen row is brought into view
                            // by selecting it below.
                            DetailCollectionView.ScrollTo(0, 0, ScrollToPosition.MakeVisible);

                            //スキャンアップからの削除処理時
                            if (isAfterDelete && SlipDetailList.Count > 0)
                            {
                                // After a delete, focus goes to the first built row.
                                var topRow = list[0];

                                if (topRow != null)
                                {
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
                                        // When topIndex is 0, setIndex is still 0, so this is the
                                        // first built row.
                                        var topRow = list[setIndex];

                                        if (topRow != null)
                                        {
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
                                else
                                {
                                    //明細詳細、詳細から戻ってきた場合
                                    var topRow = list[setIndex];

                                    if (topRow != null)
                                    {
                                        // Keeps addDisplayRow and insertDisplayRow from changing
                                        // the list while focus is being restored.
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

                        //ヒューリミット判定処理
                        var limitLine = SlipDetailList.Count - 300;
                        if (limitLine > 0)
                        {
                            //詳細が300点超える場合、最大までを取得する
                            SlipDetailList.RemoveRange(300, limitLine);
                        }

                        // The sum is taken in decimal, so adding many quantities cannot overflow
                        // int.
                        decimal totalCount = SlipDetailList.Sum(x => (decimal)x.Quantity);
                        // The line count shown is capped at 999.
                        var headerText = Math.Min(SlipDetailList.Count, 999);

                        //数量オーバーフロー＆定点数量UPだった場合
                        if ((SlipDetailList.Count > 0) && (new decimal(Int32.MaxValue) >= totalCount) && isQuantityCountUp)
                        {
                            CounterLabel.Text = $"{headerText}行 / {totalCount.ToString(Quantity.DEFAULT_FORMAT)}点";
                        }
                        else
                        {
                            CounterLabel.Text = $"{headerText}行";
                        }


                    });
                }
                catch (Exception ex)
                {
                    // The indicator is also hidden here, because the exception handler may leave
                    // the page before the finally block's main-thread action runs.
                    ps.HydeIndicator();
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ExceptionHandling(ex, true);
                    });
                }
                finally
                {
                    // The indicator is hidden and the focus-request flag is cleared on every path,
                    // including failure.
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
            ps.HydeIndicator();
            ExceptionHandling(ex, true);
        }
    }


    private void addDisplayRow()
    {
        try
        {
            // Do nothing when the list is already at its end, or while another add or a focus
            // restore is running.
            if (slipIndexTo >= SlipDetailList.Count || displayCount >= SlipDetailList.Count || isAddRow || isRequestFocus)
            {
                return;
            }

            // Only one add runs at a time. The flag is released one second after the work
            // finishes, which also slows down repeated scroll triggers.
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
                        // Appends rows [slipIndexTo, newTo). For example, with slipIndexTo 20 and
                        // 100 lines, rows 20 to 69 are added and slipIndexTo becomes 70.
                        for (int i = slipIndexTo; i < newTo; i++)
                        {
                            SlipDetail detail = SlipDetailList[i];
                            var item = createNewItem(detail, i);
                            items.Add(item);
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            foreach (var item in items)
                            {
                                SlipDetailItems.Add(item);
                            }
                        });

                        // This is set off the UI thread before the queued add has run on the main
                        // thread.
                        slipIndexTo = newTo;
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
                        // Holds the flag for one second after the add, so scroll events from the
                        // layout change do not start another add.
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

    private void insertDisplayRow()
    {
        try
        {
            // -1 means row 0 is already in the list, so there is nothing to insert above.
            if (slipIndexFrom == -1 || isAddRow || isRequestFocus)
            {
                return;
            }

            isAddRow = true;
            Task.Run(() =>
            {
                try
                {
                    // Take up to 50 rows above the window. endIndex is exclusive, and -1 means
                    // down to row 0.
                    int endIndex = Math.Max(-1, slipIndexFrom - 50);

                    if (endIndex == -1)
                    {
                        // At the top, only slipIndexFrom + 1 rows remain to add, not 50.
                        displayCount = Math.Min(SlipDetailList.Count, displayCount + (slipIndexFrom + 1));
                    }
                    else
                    {
                        displayCount = Math.Min(SlipDetailList.Count, displayCount + 50);
                    }

                    var items = new List<SlipDetailItem>();
                    if (SlipDetailList.Count > 0)
                    {
                        // Rows are gathered in descending index order and each is inserted at
                        // position 0, so the list ends up in ascending order.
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
                                // Selecting the former top row keeps the view where it was instead
                                // of jumping to the new top. The flag blocks other adds until the
                                // finally block clears it.
                                isRequestFocus = true;
                                DetailCollectionView.SelectedItem = topRow;
                            }

                            // This is updated on the main thread together with the insert, so the
                            // next insert continues from the new top.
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
                    // Both flags are cleared one second after the insert, giving the selection
                    // time to settle.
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
}
