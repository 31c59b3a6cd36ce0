// MAUI アプリの入力補助の画面（品目選択・取引先選択・数量入力・在庫マイナスのお知らせ）を、それを開く業務の画面から利用者と同じ操作で開き、
// 選んだ値・入れた値が呼び出し元の画面に入ることを確かめる。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// Opens the input-help screens from the business screens that use them: article search from a
    /// location move, partner search from arrival and shipment headers, quantity assist, and the
    /// stock-minus and warning notices. Each test checks that the chosen or typed value lands back
    /// in the caller and, when a slip is registered, in the shared server data. Picks are made by
    /// tapping a row in the selection list and then waiting for the same caller page instance. The
    /// count-up shipment test changes shared system settings and restores them in finally. The last
    /// test calls VCHelper directly on the window dispatcher to see which page is left after a yes
    /// answer pushes another page.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiInputHelpTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>
        /// 移動: 品目を名称で検索（「ー」で2品目）すると品目選択が開き、選んだ品目が移動の画面に入る。数量の段で［アシスト］を押すと
        /// 数量入力が開き、品目の入数 10 に箱数 2・端数 3 を入れて確定した 23 が数量欄に入る。登録するとその品目・数量の振替伝票ができる。
        /// </summary>
        [Fact]
        public void LocationMove_ArticleChosenFromNameSearch_QuantityFromAssist()
        {
            // Edition PRO with warehouse WH01 is used. The transfer count is taken first so that
            // exactly one new slip can be detected.
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;
            var page = (LocationMovePage)MauiSession.Open(menu, "振替", "移動");

            // 品目: Keyコード → 品目コード → 名称検索
            MauiSession.Press(page, "InputSwitchButton");
            MauiSession.Press(page, "InputSwitchButton");
            // The label confirms that the second press reached name search before anything is
            // typed.
            Assert.Equal("(品目名)", MauiHost.Control<Label>(page, "ArticleInputModeLabel").Text);
            // Searching ー lists two articles in the asserted order, and tapping index 1 picks
            // 4901234567900.
            MauiSession.Type(page, "ArticleEntry", "ー");
            var select = MauiSession.WaitFor<ArticleSelectPage>();
            var rows = MauiHost.Control<CollectionView>(select, "ArticleCollectionView");
            var items = MauiHost.Items(rows).Select(v => ((ArticleItem)v.BindingContext).Article.Barcode.CodeValue).ToList();
            Assert.Equal(new[] { "4901234567894", "4901234567900" }, items);
            MauiHost.TapItem(rows, 1);
            Assert.Same(page, MauiSession.WaitFor<LocationMovePage>());
            // The chosen barcode is polled until it appears in ArticleEntry after the page
            // returns.
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "ArticleEntry").Text == "4901234567900"), ScreenText.Dump(page));

            // Empty lots are typed to pass the lot steps.
            MauiSession.Type(page, "Lot1Entry", "");
            MauiSession.Type(page, "Lot2Entry", "");
            MauiSession.Type(page, "LocationEntry", "A-01-02");
            MauiSession.Type(page, "DestLocationEntry", "B-01-01");

            // 数量: ［アシスト］→ 数量入力（入数は品目から、箱数・端数）→［確定］
            MauiSession.Press(page, "SwitchButton");
            var quantity = MauiSession.WaitFor<QuantityInputPage>();
            // The packaged quantity 10 comes from the article. 2 boxes × 10 + 3 loose = 23.
            Assert.Equal("10", MauiHost.Control<InputView>(quantity, "PackagedQuantityDisplayLabel").Text);
            MauiSession.Type(quantity, "BoxQuantityEntry", "2");
            MauiSession.Type(quantity, "UnBoundQuantityEntry", "3");
            Assert.Equal("23", MauiHost.Control<InputView>(quantity, "TotalQuantityDisplayLabel").Text);
            MauiSession.Press(quantity, "ConfirmButton");
            Assert.Same(page, MauiSession.WaitFor<LocationMovePage>());
            Assert.Equal("23", MauiHost.Control<Entry>(page, "QuantityEntry").Text);
            // The assist only fills the entry. Typing the same 23 is what submits the quantity
            // step.
            MauiSession.Type(page, "QuantityEntry", "23");

            // 品目入力で「登録」
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));
            // Details are cast to TransferSlipDetail to reach ChangedLocation, the destination
            // B-01-01.
            var detail = Assert.Single(ZaikoSuiteServer.Data.Transfers.Last().Details.Cast<TransferSlipDetail>());
            Assert.Equal(("4901234567900", "A-01-02", "B-01-01", 23m),
                (detail.Article.Barcode.CodeValue, detail.Location.LocationCode.CodeValue, detail.ChangedLocation.LocationCode.CodeValue, (decimal)detail.Quantity));
        }

        /// <summary>パートナー選択の一覧の行の（コード, 名称）。</summary>
        private static List<(string, string)> PartnerRows(Page select)
            => MauiHost.Items(MauiHost.Control<CollectionView>(select, "PartnerCollectionView")).Select(v => (PartnerItem)v.BindingContext)
                .Select(p => (p.PartnerCode, p.PartnerName)).ToList();

        /// <summary>
        /// 実績のヘッダで取引先を名称で検索すると取引先選択が開き、選んだ取引先がヘッダに入る: 入荷実績の仕入先（「株式会社」で2社）、
        /// 出荷実績の得意先（「会社」で2社）と出荷先（「本店」で2店）。
        /// </summary>
        [Fact]
        public void Headers_PartnersChosenFromNameSearch()
        {
            // Each name search opens PartnerSelectPage. Tapping row 1 picks the second partner,
            // and both the code entry and the name display on the same header are checked.
            var arrival = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "入荷", "入荷実績");
            // One press switches the supplier entry to name search.
            MauiSession.Press(arrival, "InputSwitchButton");
            MauiSession.Type(arrival, "SupplierEntry", "株式会社");
            var select = MauiSession.WaitFor<PartnerSelectPage>();
            Assert.Equal(new[] { ("S001", "文具商事"), ("S002", "東京紙工") }, PartnerRows(select));
            MauiHost.TapItem(MauiHost.Control<CollectionView>(select, "PartnerCollectionView"), 1);
            Assert.Same(arrival, MauiSession.WaitFor<ArrivalHeaderPage>());
            Assert.Equal(("S002", "東京紙工"), (MauiHost.Control<Entry>(arrival, "SupplierEntry").Text, MauiHost.Control<InputView>(arrival, "SupplierDisplayLabel").Text));

            // A new session opens the shipment header, where customer and receiver each have their
            // own switch button.
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "出荷実績");
            MauiSession.Press(header, "InputSwitchButton");
            Assert.Equal("(名称検索)", MauiHost.Control<Label>(header, "CustomerInputModeLabel").Text);
            MauiSession.Type(header, "CustomerEntry", "会社");
            select = MauiSession.WaitFor<PartnerSelectPage>();
            Assert.Equal(new[] { ("C001", "サンプル商店"), ("C002", "オフィス堂") }, PartnerRows(select));
            MauiHost.TapItem(MauiHost.Control<CollectionView>(select, "PartnerCollectionView"), 1);
            Assert.Same(header, MauiSession.WaitFor<ShipmentHeaderPage>());
            Assert.Equal(("C002", "オフィス堂"), (MauiHost.Control<Entry>(header, "CustomerEntry").Text, MauiHost.Control<Label>(header, "CustomerNameLabel").Text));

            // The second switch button sets the receiver entry to name search independently of the
            // customer.
            MauiSession.Press(header, "InputSwitchButton2");
            MauiSession.Type(header, "ReceiverEntry", "本店");
            select = MauiSession.WaitFor<PartnerSelectPage>();
            Assert.Equal(new[] { ("R001", "サンプル商店本店"), ("R002", "オフィス堂本店") }, PartnerRows(select));
            MauiHost.TapItem(MauiHost.Control<CollectionView>(select, "PartnerCollectionView"), 1);
            Assert.Same(header, MauiSession.WaitFor<ShipmentHeaderPage>());
            Assert.Equal(("R002", "オフィス堂本店"), (MauiHost.Control<Entry>(header, "ReceiverEntry").Text, MauiHost.Control<Label>(header, "ReceiverNameLabel").Text));
        }

        /// <summary>
        /// 出荷実績（数量カウントアップ）: 在庫の無いロケーションから品目を2つ読んで登録すると在庫マイナスのお知らせ（MessageNoticePage2）が出る。
        /// ［戻る］で答えると登録せず品目入力に戻り、もう一度の［登録］に［登録］で答えると出荷実績が登録される。
        /// </summary>
        [Fact]
        public void ShipmentResultCountUp_StockMinusNotice_BackThenRegister()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.QuantityCountUpShipmentResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "出荷実績");
                // Customer C001 and receiver R001 are typed by code, so no selection page opens.
                MauiSession.Type(header, "CustomerEntry", "C001");
                MauiSession.Type(header, "ReceiverEntry", "R001");
                MauiSession.Press(header, "FixButton");
                var page = MauiSession.WaitFor<ShipmentResultPage2>();
                MauiSession.Type(page, "LocationEntry", "A-01-01");
                // Two reads of the same article at A-01-01 count up to one line with quantity 2.
                MauiSession.Type(page, "ArticleEntry", "4901234567917");
                MauiHost.RunFor(600);
                MauiSession.Type(page, "ArticleEntry", "4901234567917");
                int before = ZaikoSuiteServer.Data.ShipmentResults.Count;

                // Registering more than the location holds opens MessageNoticePage2 titled 在庫マイナス.
                MauiSession.Press(page, "SkipButton"); // ［登録］
                Assert.Equal("在庫マイナス", MauiHost.Control<Label>(MauiSession.WaitFor<MessageNoticePage2>(), "TitleLabel").Text);
                // 戻る cancels: the same page comes back and the shipment count is unchanged.
                MauiSession.Answer("戻る");
                Assert.Same(page, MauiSession.WaitFor<ShipmentResultPage2>());
                Assert.Equal(before, ZaikoSuiteServer.Data.ShipmentResults.Count);

                MauiHost.RunFor(2000);
                MauiSession.Press(page, "SkipButton");
                MauiSession.WaitFor<MessageNoticePage2>();
                // Answering 登録 on the second notice goes ahead and registers the slip.
                MauiSession.Answer("登録");
                Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
                var slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
                // The check uses the article code. ERASER-01 is expected for the scanned
                // 4901234567917.
                Assert.Equal(new[] { ("ERASER-01", "A-01-01", 2m) }, slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.Quantity.Value)));
            }
            finally
            {
                settings.QuantityCountUpShipmentResult = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 確かめのお知らせ（MessageNoticePage）の［はい］で、答えを受けた画面が次の画面を開くと、閉じるのはお知らせで、開いた画面が残る。
        /// </summary>
        [Fact]
        public void WarningNotice_YesOpensNextPage_NextPageStays()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.INV);
            var next = new ContentPage();
            // The notice is shown through the window dispatcher. Its yes action pushes next
            // without animation, and its no action does nothing.
            MauiHost.Window.Dispatcher.Dispatch(() => new MelleLix.ZaikoSuite.Maui.UIControls.VCHelper(menu).ShowWarningMessageNotice("確認", "次の画面を開きますか？",
                () => menu.Navigation.PushAsync(next, false), () => { }));
            MauiSession.WaitFor<MessageNoticePage>();
            Assert.Equal("次の画面を開きますか？", MauiSession.Answer("はい"));
            MauiHost.RunFor(1000);
            Assert.Same(next, MauiHost.CurrentPage);
            // next must be the current page and no MessageNoticePage may remain in the stack. This
            // shows that closing the notice did not remove the page just pushed.
            Assert.DoesNotContain(MauiHost.Window.Page.Navigation.NavigationStack, p => p is MessageNoticePage);
        }
    }
}
