// MAUI アプリの出荷の仕事（倉庫間出荷・出荷返品・引当・出荷検品・出荷実績）を、ライセンス確認の後ろから
// 利用者と同じ操作（入力欄に打つ、ボタンを押す、ポップアップに答える）で確かめ、サーバーの代役に残ったものを見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using Xunit.Abstractions;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiShipmentTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>
        /// The field is static so the static Enter and Push helpers can write to it. The
        /// constructor sets it on each new instance, so it points at the running test's output, and
        /// the helpers write through log?. so they also work when it is null.
        /// </summary>
        private static ITestOutputHelper log;
        public MauiShipmentTests(ITestOutputHelper output) { log = output; }

        /// <summary>倉庫・品目コード・ロケーション・在庫状態・ロットの在庫数（サーバーの代役の）。</summary>
        private static decimal Stock(string warehouse, string article, string location, string status = "00", string lot = "")
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Location?.Warehouse?.Code?.CodeValue == warehouse && s.Article?.ArticleCode?.CodeValue == article
                && s.Location?.Code?.CodeValue == location && s.Status?.Code?.CodeValue == status && (s.Lot ?? "") == lot)
                .Sum(s => s.ExistingQuantity.Value);

        /// <summary>続けての入力を受けるよう間を置いてから、入力欄に打って確定する。</summary>
        private static void Enter(Page page, string name, string text)
        {
            MauiHost.RunFor(600);
            MauiSession.Type(page, name, text);
            // The helper dumps MauiHost.CurrentPage, not the page it was given, so the log also
            // shows any navigation or popup the entry caused.
            log?.WriteLine("== " + name + " " + text + "\n" + ScreenText.Dump(MauiHost.CurrentPage));
        }

        /// <summary>続けての操作を受けるよう間を置いてから、部品を押す。</summary>
        private static void Push(Page page, string name)
        {
            MauiHost.RunFor(600);
            MauiSession.Press(page, name);
            log?.WriteLine("== " + name + "\n" + ScreenText.Dump(MauiHost.CurrentPage));
        }

        /// <summary>
        /// 倉庫間出荷: 出荷先に第二倉庫を選んで決定し、品目・ロット・ロケーション・数量を二行打って登録すると、
        /// 第二倉庫あての倉庫間出荷の実績が二行で登録され、本社倉庫の在庫がその数だけ減る。
        /// </summary>
        [Fact]
        public void ShipmentWarehouse_TwoLinesToSecondWarehouse_RegistersTransferShipment()
        {
            // Baselines are read before any input, so the assertions check only this test's
            // change. For example, if A-01-01 held 20 pens, shipping 7 must leave 13.
            decimal pen = Stock("WH01", "PEN-001", "A-01-01"), note = Stock("WH01", "NOTE-A4", "A-01-02");
            // The count of earlier slips lets Skip(before) isolate the slips this test creates,
            // and Assert.Single then requires exactly one of them.
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            // WH01 is the logged-in warehouse, so it is the source whose stock is expected to
            // drop.
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var header = MauiSession.Open(menu, "出荷", "倉庫間出荷");
            Assert.IsType<ShipmentWarehouseHeaderPage>(header);
            // The destination is picked by answering the open prompt with its label before
            // FixButton is pressed. The slip assertion later expects this choice as target code
            // WH02.
            MauiSession.Answer("第二倉庫");
            Push(header, "FixButton");
            var page = MauiSession.WaitFor<ShipmentWarehousePage>();
            Enter(page, "ArticleEntry", "4900000000000"); // 登録のない品目は知らせて、品目の入力に戻る
            // Answer returns the text of the message it dismisses, so the wording is checked
            // exactly. After OK the page is back on the article entry, which the loop's first
            // Enter relies on.
            Assert.Equal("この品目は登録されていません。", MauiSession.Answer("OK"));

            // Each tuple is one detail line. The Enter calls follow the page's field order:
            // article, two lots left blank, location, then quantity. Dropping a step would send
            // later text into the wrong field.
            foreach (var (barcode, location, quantity) in new[] { ("4901234567894", "A-01-01", "7"), ("4901234567900", "A-01-02", "3") })
            {
                Enter(page, "ArticleEntry", barcode);
                Enter(page, "Lot1Entry", "");
                Enter(page, "Lot2Entry", "");
                Enter(page, "LocationEntry", location);
                Enter(page, "QuantityEntry", quantity);
            }
            // Checking the counter first shows that both lines were taken before registration is
            // triggered.
            Assert.Equal("2行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton"); // 品目入力で［登録］
            // After registration the screen returns to the header page, ready for the next slip.
            Assert.IsType<ShipmentWarehouseHeaderPage>(MauiHost.CurrentPage);

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(ShipmentResultSlipType.WarehouseTransfer, slip.SlipType);
            Assert.Equal("WH02", slip.TargetWarehouse.Code.CodeValue);
            // The details are compared in entry order as (article code, location, quantity)
            // tuples, so the order of the lines matters as well as their values.
            Assert.Equal(new[] { ("PEN-001", "A-01-01", 7m), ("NOTE-A4", "A-01-02", 3m) },
                slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.Quantity.Value)));
            // Only the source warehouse's stock is checked, and it must drop by exactly the
            // shipped quantities.
            Assert.Equal(pen - 7, Stock("WH01", "PEN-001", "A-01-01"));
            Assert.Equal(note - 3, Stock("WH01", "NOTE-A4", "A-01-02"));
        }
    
        /// <summary>
        /// 出荷返品: 品目・ロット・ロケーションを打ち、在庫状態は一行目を既定（良品）のまま飛ばし、二行目を選択で不良品にして、
        /// 数量を打って登録すると、返品の出荷実績が二行で登録され、その在庫状態の在庫が数だけ増える。
        /// </summary>
        [Fact]
        public void ShipmentReturn_TwoLinesWithStockStatus_RegistersReturnAndAddsStock()
        {
            // The pen baseline uses status "01" because the second line is returned as 不良品, which
            // the detail assertion expects to be stored as code 01. The eraser keeps the default
            // status "00".
            decimal eraser = Stock("WH01", "ERASER-01", "B-01-01"), pen = Stock("WH01", "PEN-001", "B-01-01", "01");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var page = MauiSession.Open(menu, "出荷", "出荷返品");
            Assert.IsType<ShipmentReturnPage>(page);

            // A null status means keep the default by pressing SkipButton at the status step.
            // Otherwise the status is chosen by its label from the change button's prompt.
            foreach (var (barcode, status, quantity) in new[] { ("4901234567917", null, "2"), ("4901234567894", "不良品", "5") })
            {
                Enter(page, "ArticleEntry", barcode);
                Enter(page, "Lot1Entry", "");
                Enter(page, "Lot2Entry", "");
                Enter(page, "LocationEntry", "B-01-01");
                if (status == null) Push(page, "SkipButton");
                else
                {
                    Push(page, "StockStatusChangeButton");
                    MauiSession.Answer(status);
                }
                Enter(page, "QuantityEntry", quantity);
            }
            Assert.Equal("2行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton"); // 品目入力で［登録］
            // Unlike the warehouse shipment, a registered return goes back to the sub-menu rather
            // than to a header page.
            MauiSession.WaitFor<SubMenuPage>();

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(ShipmentResultSlipType.Return, slip.SlipType);
            // The first line keeps the default "00" and the second line takes the chosen "01".
            Assert.Equal(new[] { ("ERASER-01", "00", 2m), ("PEN-001", "01", 5m) },
                slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.StockStatus.Code.CodeValue, d.Quantity.Value)));
            // A return adds stock, so each status's stock rises by its line's quantity.
            Assert.Equal(eraser + 2, Stock("WH01", "ERASER-01", "B-01-01"));
            Assert.Equal(pen + 5, Stock("WH01", "PEN-001", "B-01-01", "01"));
        }
    
        /// <summary>
        /// 引当（出荷検品・引当モード）: 引当No.で伝票を開き、未検品一覧から二行目（NOTE-A4）へ飛んで、ロケーション・品目・在庫状態・数量で
        /// ピッキングし、次の明細（PEN-001）のロケーションで［戻る］を押してピッキングを止める。二行目だけが済みで、その数の出荷実績が登録され、
        /// 在庫が減り、伝票はほかの人がピッキングできるよう放される。
        /// </summary>
        [Fact]
        public void ShipmentReservation_JumpFromUndoneListPickOneDetailThenStop()
        {
            // The reservation slip is looked up before the session starts. Its details and its
            // start account are examined after the UI steps.
            var reservation = ZaikoSuiteServer.Data.ShipmentReservations.Single(s => s.SlipNo.CodeValue == "0000000301");
            decimal note = Stock("WH01", "NOTE-A4", "A-01-02");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var header = MauiSession.Open(menu, "出荷", "出荷検品");
            Assert.IsType<ShipmentInspectionHeaderPage>(header);
            Enter(header, "TargetSlipNoEntry", "0000000301");
            Push(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            // The counter reads as done over total: none of the two details has been picked yet.
            Assert.Equal("000/002", MauiHost.Control<Label>(page, "CounterLabel").Text);

            MauiHost.RunFor(600);
            // The list opener is an Image, so it is tapped through MauiHost.Tap after the same
            // pause that Push uses.
            MauiHost.Tap(MauiHost.Control<Image>(page, "InputListImage"));
            var list = MauiSession.WaitFor<ShipmentInspectionUndoneListPage>();
            // Row indexes are zero-based, so 1 is the second detail.
            MauiHost.TapItem(MauiHost.Control<CollectionView>(list, "DetailCollectionView"), 1);
            Push(list, "FixButton");
            MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            Assert.Equal("NOTE-A4", MauiHost.Control<Label>(page, "ArticleCodeLabel").Text);

            // One InputEntry takes each step in turn: first the location, then the article
            // barcode, then the status (skipped), then the quantity 4.
            Enter(page, "InputEntry", "A-01-02");
            Enter(page, "InputEntry", "4901234567900");
            Push(page, "SkipButton"); // 在庫状態はそのまま
            Enter(page, "InputEntry", "4");
            // After the quantity completes NOTE-A4, the page moves straight on to the next undone
            // detail, PEN-001.
            Assert.Equal("PEN-001", MauiHost.Control<Label>(page, "ArticleCodeLabel").Text);
            // Going back while on the next detail's location stops picking without entering
            // anything for that detail.
            Push(page, "BackButton"); // ピッキングをやめる
            MauiSession.WaitFor<ShipmentInspectionHeaderPage>();

            // With details ordered by DetailNo, only the second one, the one just picked, is done.
            Assert.Equal(new[] { false, true }, reservation.Details.OrderBy(d => d.DetailNo).Select(d => d.IsDone));
            // A null start account shows the slip was released, so someone else can pick it.
            Assert.Null(reservation.Inspection1StartAccount);
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            // The result holds only the picked line, with the quantity 4 that was typed.
            Assert.Equal(new[] { ("NOTE-A4", 4m) }, result.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
            Assert.Equal(note - 4, Stock("WH01", "NOTE-A4", "A-01-02"));
        }
    
        /// <summary>出荷などの明細画面で一行を入れる（品目、出ればロット、ロケーション、出れば在庫状態、数量）。</summary>
        private static void EnterLine(Page page, string article, string location, string quantity, string lot1 = null)
        {
            // Unlike Enter and Push, this helper calls Type and Press directly, with no pause and
            // no log. It asks the page which fields are shown instead of assuming them.
            MauiSession.Type(page, "ArticleEntry", article);
            // A given lot1 is typed. Otherwise Lot1Entry is skipped only if the page shows it, so
            // the helper works with lots on or off.
            if (lot1 != null) MauiSession.Type(page, "Lot1Entry", lot1);
            else if (MauiSession.IsShown(page, "Lot1Entry")) MauiSession.Press(page, "SkipButton");
            if (MauiSession.IsShown(page, "Lot2Entry")) MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "LocationEntry", location);
            // If the quantity field is not shown right after the location, a status step is
            // waiting, and SkipButton keeps its default.
            if (!MauiSession.IsShown(page, "QuantityEntry")) MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "QuantityEntry", quantity);
        }

        /// <summary>
        /// 出荷検品（INV 版、引当を使わない設定では出荷指示で検品）: ShipmentInspectionPage で1行目を指示数どおり、2行目を不足のまま検品済にする。
        /// 数量カウントアップの設定では ShipmentInspectionPage2 でロケーションごとに品目を読んで数え、不足は強制登録する。
        /// </summary>
        [Fact]
        public void ShipmentInspection_IndicationLinesInspected_ShortageRegistered()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // With reservation off, inspection works directly from the shipping instruction and
            // uses ShipmentInspectionPage.
            settings.ShipmentReservationEnabled = false;
            try
            {
                var page = MauiSession.OpenShipmentInspection<ShipmentInspectionPage>("0000000201");
                EnterLine(page, "4901234567900", "A-01-02", "5");
                EnterLine(page, "4901234567917", "B-01-01", "1");
                MauiSession.Press(page, "StdLocationButton");   // 検品済（不足）
                // The confirmation shows 残数:2 after 1 was typed on the second line, so that line's
                // instruction is 3 in total.
                Assert.Contains("残数:2", MauiSession.Answer("はい"));
                Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
                // The result is found by its instruction slip number, and Single requires exactly
                // one such result.
                var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == "0000000201");
                Assert.Equal(ShipmentResultSlipType.ShippingInstruction, result.SlipType);
                Assert.Equal(new[] { ("4901234567900", 5m), ("4901234567917", 1m) }, result.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
                // Each pair is (IsDone, IsShortageDone) per detail: the first detail is fully done
                // and the second is closed as a shortage.
                Assert.Equal(new[] { (true, false), (false, true) }, Indication("0000000201"));

                // Count-up with lots off switches the inspection screen to
                // ShipmentInspectionPage2.
                settings.QuantityCountUpShipmentInspection = true;
                settings.HT_UseLot1 = settings.HT_UseLot2 = false;
                var page2 = MauiSession.OpenShipmentInspection<ShipmentInspectionPage2>("0000000203");
                MauiSession.Type(page2, "LocationEntry", "A-01-02");
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                // Each scan of the same barcode adds one, so two scans give the 合計数:2 shown in the
                // confirmation.
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                MauiSession.Press(page2, "SkipButton");          // 強制登録
                Assert.Contains("合計数:2", MauiSession.Answer("はい"));
                MauiSession.Press(page2, "SkipButton");          // 完了
                MauiSession.Type(page2, "LocationEntry", "B-01-01");
                // Three scans at B-01-01 complete the second detail, after which every detail is
                // finished.
                for (int i = 0; i < 3; i++) MauiSession.Type(page2, "ArticleEntry", "4901234567917");
                Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
                // This slip ends the other way round: the first detail is shortage-done and the
                // second is fully done.
                Assert.Equal(new[] { (false, true), (true, false) }, Indication("0000000203"));
            }
            finally
            {
                settings.ShipmentReservationEnabled = true;
                settings.QuantityCountUpShipmentInspection = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 品目を名称で検索（Keyコード → 品目コード → 品目名）して品目選択を開き、サーバーに届かない間に一行目を選ぶ。知らせを［OK］で閉じ、その文を返す。
        /// </summary>
        private static string ChooseArticleWhileServerDown(Page page, string name)
        {
            // Two presses step the article entry mode from Key code through article code to
            // article name, so the typed name opens the selection list.
            MauiSession.Press(page, "InputSwitchButton");
            MauiSession.Press(page, "InputSwitchButton");
            MauiSession.Type(page, "ArticleEntry", name);
            var select = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.InputHelp.ArticleSelectPage>();
            // The endpoint is swapped only after the selection list has loaded, so only the
            // re-fetch for the chosen row fails.
            MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.SetWcfUrl("127.0.0.1:1");   // 接続先に届かない
            try
            {
                MauiHost.TapItem(MauiHost.Control<CollectionView>(select, "ArticleCollectionView"), 0);
                return MauiSession.Answer("OK");
            }
            finally
            {
                MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.SetWcfUrl(ZaikoSuiteServer.Address);
            }
        }

        /// <summary>
        /// 出荷検品で品目選択から品目を選んだとき、選んだ品目の取り直しがサーバーに届かなければ、知らせて品目の入力に戻る
        /// （ShipmentInspectionPage と、数量カウントアップの設定の ShipmentInspectionPage2）。
        /// </summary>
        [Fact]
        public void ShipmentInspection_ArticleChosenWhileServerDown_ReportedBackToArticle()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.ShipmentReservationEnabled = false;
            try
            {
                var page = MauiSession.OpenShipmentInspection<ShipmentInspectionPage>("0000000201");
                // The message is only logged. The assertions check where the screen ends up.
                log?.WriteLine(ChooseArticleWhileServerDown(page, "ノート"));
                // The page must stay the same instance, with the article entry shown and cleared
                // for a new scan.
                Assert.Same(page, MauiHost.CurrentPage);
                Assert.True(MauiSession.IsShown(page, "ArticleEntry"), ScreenText.Dump(page));
                Assert.Equal("", MauiHost.Control<Entry>(page, "ArticleEntry").Text);

                settings.QuantityCountUpShipmentInspection = true;
                settings.HT_UseLot1 = settings.HT_UseLot2 = false;
                var page2 = MauiSession.OpenShipmentInspection<ShipmentInspectionPage2>("0000000203");
                // On this page the location comes before the article, so it is entered first to
                // reach the article entry.
                MauiSession.Type(page2, "LocationEntry", "A-01-02");
                log?.WriteLine(ChooseArticleWhileServerDown(page2, "ノート"));
                Assert.Same(page2, MauiHost.CurrentPage);
                Assert.True(MauiSession.IsShown(page2, "ArticleEntry"), ScreenText.Dump(page2));
                Assert.Equal("", MauiHost.Control<Entry>(page2, "ArticleEntry").Text);
            }
            finally
            {
                settings.ShipmentReservationEnabled = true;
                settings.QuantityCountUpShipmentInspection = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// ToList makes the sequence a list so Assert.Equal compares its elements. Single throws if
        /// the slip number is missing or appears more than once.
        /// </summary>
        private static IEnumerable<(bool, bool)> Indication(string slipNo)
            => ZaikoSuiteServer.Data.ShipmentIndications.Single(i => i.SlipNo.CodeValue == slipNo).Details.Select(d => (d.IsDone, d.IsShortageDone)).ToList();
    
        /// <summary>
        /// 出荷実績: ヘッダで得意先 C001・出荷先 R003 を打って決定し、二行を打つ。二行目は在庫（L2501 の 24）を超える 30 で、
        /// 在庫マイナスの確認が出て［続行］で入れる。品目入力で［登録］すると、その得意先・出荷先あての出荷実績が二行で登録され、
        /// 在庫がその数だけ減る（二行目はマイナスになる）。
        /// </summary>
        [Fact]
        public void ShipmentResult_HeaderThenTwoLinesPastStockCheck_Registered()
        {
            // The lot baseline is read for lot L2501 only, because the Stock helper matches the
            // lot exactly.
            decimal pen = Stock("WH01", "PEN-001", "A-01-01"), lot = Stock("WH01", "PEN-001", "A-01-02", lot: "L2501");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var header = MauiSession.Open(menu, "出荷", "出荷実績");
            Assert.IsType<ShipmentHeaderPage>(header);
            Enter(header, "CustomerEntry", "C001");
            Enter(header, "ReceiverEntry", "R003");
            Push(header, "FixButton");
            var page = MauiSession.WaitFor<ShipmentResultPage>();

            // The second line's 30 exceeds the 24 in stock given in the summary, so that stock is
            // expected to end at 24 − 30 = −6.
            foreach (var (lot1, location, quantity) in new[] { ("", "A-01-01", "8"), ("L2501", "A-01-02", "30") })
            {
                Enter(page, "ArticleEntry", "4901234567894");
                Enter(page, "Lot1Entry", lot1);
                Enter(page, "Lot2Entry", "");
                Enter(page, "LocationEntry", location);
                Enter(page, "QuantityEntry", quantity);
            }
            // After the too-large quantity the page stops on the stock-minus warning. The line is
            // not counted until SkipButton continues.
            Assert.Equal("在庫マイナス！", MauiHost.Control<Label>(page, "StockMinusLabel").Text);
            Push(page, "SkipButton"); // ［続行］
            Assert.Equal("2行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton"); // 品目入力で［登録］
            MauiSession.WaitFor<ShipmentHeaderPage>();

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            // Slips from this screen are stored with the Pick type.
            Assert.Equal(ShipmentResultSlipType.Pick, slip.SlipType);
            Assert.Equal(("C001", "R003"), (slip.Customer.Code.CodeValue, slip.Receiver.Code.CodeValue));
            // The line without a lot is stored with an empty string, not null.
            Assert.Equal(new[] { ("", 8m), ("L2501", 30m) }, slip.Details.Select(d => (d.Lot, d.Quantity.Value)));
            Assert.Equal(pen - 8, Stock("WH01", "PEN-001", "A-01-01"));
            Assert.Equal(lot - 30, Stock("WH01", "PEN-001", "A-01-02", lot: "L2501"));

            // 数量カウントアップ（ロットを使わない設定）では ShipmentResultPage2: ロケーション、品目を読むたびに数量が増え、確かめて伝票ごと登録する
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // Count-up with lots off makes the header lead to ShipmentResultPage2.
            settings.QuantityCountUpShipmentResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                // A new session is started after the settings change, so this run uses the new
                // settings.
                header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "出荷実績");
                Enter(header, "CustomerEntry", "C002");
                Enter(header, "ReceiverEntry", "R002");
                Push(header, "FixButton");
                var page2 = MauiSession.WaitFor<ShipmentResultPage2>();
                Enter(page2, "LocationEntry", "B-01-01");
                // Three scans of one barcode at one location form a single line with quantity 3.
                foreach (var code in new[] { "4901234567917", "4901234567917", "4901234567917" })
                    Enter(page2, "ArticleEntry", code);
                // The count is read again here because the first half of the test has already
                // added a slip.
                before = ZaikoSuiteServer.Data.ShipmentResults.Count;
                Push(page2, "SkipButton"); // ［登録］
                // The test waits for the server's slip count instead of a page change. The screen
                // dump is the failure message.
                Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
                slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
                Assert.Equal(("C002", "R002", ShipmentResultSlipType.Pick), (slip.Customer.Code.CodeValue, slip.Receiver.Code.CodeValue, slip.SlipType));
                Assert.Equal(new[] { ("ERASER-01", "B-01-01", 3m) }, slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.Quantity.Value)));
            }
            finally
            {
                settings.QuantityCountUpShipmentResult = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 出荷検品の始めの決まり: 無い指示No.は知らせて入れ直し、ロットを使わない設定ではロットのある指示を検品させない。
        /// </summary>
        [Fact]
        public void ShipmentInspectionHeader_RefusesUnknownSlipAndLotSlipWithoutLots()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // The chained assignment turns reservation and both lot settings off together.
            settings.ShipmentReservationEnabled = settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷検品");
                // An unknown number is refused as soon as it is typed, before ConfirmButton is
                // pressed.
                MauiSession.Type(header, "TargetSlipNoEntry", "0000009999");
                Assert.Equal("該当する出荷指示伝票がありません。", MauiSession.Answer("OK"));
                MauiSession.Type(header, "TargetSlipNoEntry", "0000000202");
                // Slip 0000000202 carries lots, so with lots off it is refused only at
                // confirmation.
                MauiSession.Press(header, "ConfirmButton");
                Assert.Equal("ロットを使用しない設定です。", MauiSession.Answer("OK"));
                Assert.Same(header, MauiHost.CurrentPage);
                // Both details stay untouched, which shows the refusal recorded no inspection.
                Assert.Equal(new[] { (false, false), (false, false) }, Indication("0000000202"));
            }
            finally
            {
                settings.ShipmentReservationEnabled = settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 出荷返品の在庫参照: 在庫状態のマスタから外された状態（不良品）の在庫の行を在庫参照（詳細）で選んでも、
        /// その在庫状態を出したまま数量の入力へ進む。
        /// </summary>
        [Fact]
        public void ShipmentReturn_StockRowWithStatusNotInList_GoesOnToQuantity()
        {
            // Status 01 is removed from the server's master before login, so the list the app
            // loads does not contain it.
            ZaikoSuiteServer.Data.StockStatuses.RemoveAll(s => s.Code.CodeValue == "01");
            var page = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "出荷返品");
            Enter(page, "ArticleEntry", "4901234567894");
            Enter(page, "Lot1Entry", "");
            Enter(page, "Lot2Entry", "");
            // SwitchButton opens the stock reference in place of typing a location.
            Push(page, "SwitchButton");

            MauiSession.ChooseStock(i => i.Location == "B-01-01" && i.StockStatus == "01");
            // A notice may or may not appear after choosing the row. One is dismissed only if a
            // dialog or popup is open, so the test passes either way.
            if (MauiHostPlatform.Dialogs.Any() || CommunityToolkit.Maui.Views.PopupExtensions.OpenPopups.Any()) MauiSession.Answer("OK");
            MauiSession.WaitFor<ShipmentReturnPage>();
            Assert.True(MauiSession.IsShown(page, "QuantityEntry"), ScreenText.Dump(page));
            // The status is shown by its name even though it is missing from the loaded list.
            Assert.Equal("不良品", MauiHost.Control<InputView>(page, "StockStatusEntry").Text);
        }

        /// <summary>
        /// 倉庫間出荷: ヘッダで作業番号を入れて一行を入れ、作業番号の行を隠した表示で入力一覧からヘッダを直して確定しても、
        /// 登録した伝票の作業番号は消えない。
        /// </summary>
        [Fact]
        public void ShipmentWarehouse_HeaderEditWithWorkNoHidden_KeepsWorkNo()
        {
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "倉庫間出荷");
            MauiSession.Answer("第二倉庫");
            Push(header, "AddButton1");
            Enter(header, "WorkNoEntry", "W-88");
            Push(header, "FixButton");
            var page = MauiSession.WaitFor<ShipmentWarehousePage>();
            Enter(page, "ArticleEntry", "4901234567894");
            Enter(page, "Lot1Entry", "");
            Enter(page, "Lot2Entry", "");
            Enter(page, "LocationEntry", "A-01-01");
            Enter(page, "QuantityEntry", "2");

            // The preference is set only after the header has been fixed, so it affects only the
            // header shown again when editing from the list.
            Preferences.Set("SettingsDisplayItemShipmentWarehouseWorkNo", false);
            Push(page, "InputListImage");
            var list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
            // Pressing the header row and then CopyButton opens the header editor. After FixButton
            // the input list comes back, and BackButton returns to the detail page.
            Push(list, "HeaderInfoStackLayout");
            Push(list, "CopyButton");
            Push(MauiSession.WaitFor<ShipmentWarehouseHeaderPage>(), "FixButton");
            Push(MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>(), "BackButton");
            // The same detail page instance must come back, with its entered line still held.
            Assert.Same(page, MauiSession.WaitFor<ShipmentWarehousePage>());
            Push(page, "SkipButton"); // 品目入力で［登録］
            MauiSession.WaitFor<ShipmentWarehouseHeaderPage>();

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            // The work number must survive the header edit even though its row was hidden.
            Assert.Equal("W-88", slip.WorkNo);
        }

        /// <summary>
        /// 倉庫間出荷と出荷実績: ログインで読んだ在庫状態の一覧に無い在庫状態（ログインの後でサーバーに加わった 01）の在庫を在庫照会から選んでも、
        /// 画面は数量の入力へ進み、その在庫状態の行が登録される。
        /// </summary>
        [Fact]
        public void ShipmentStockPickedWithStatusMissingFromList_Registered()
        {
            // Status 01 is taken away only while logging in and then put back. The server
            // therefore knows 01 while the app's loaded list lacks it.
            MenuPage Begin()
            {
                var statuses = ZaikoSuiteServer.Data.StockStatuses;
                var added = statuses.Single(s => s.Code.CodeValue == "01");
                statuses.Remove(added);
                var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
                statuses.Add(added);
                return menu;
            }
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            // Each call registers one 01-status line and checks its detail. Incrementing before
            // lets the second call wait for the next slip.
            void PickStatus01StockAndRegister(Page page)
            {
                Enter(page, "ArticleEntry", "4901234567894");
                Enter(page, "Lot1Entry", "");
                Enter(page, "Lot2Entry", "");
                Push(page, "SwitchButton"); // 在庫照会
                MauiSession.ChooseStock(i => i.Location == "B-01-01" && i.StockStatus == "01");
                // The wait requires both a return to the detail page and a visible quantity entry,
                // since the status is not in the app's list.
                Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage == page && MauiSession.IsShown(page, "QuantityEntry")), ScreenText.Dump(MauiHost.CurrentPage));
                Enter(page, "QuantityEntry", "1");
                Push(page, "SkipButton"); // 品目入力で［登録］
                Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
                var slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
                Assert.Equal(new[] { ("PEN-001", "B-01-01", "01", 1m) },
                    slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.StockStatus.Code.CodeValue, d.Quantity.Value)));
                before++;
            }

            // The same steps run on the warehouse shipment and then on the shipment result, each
            // with its own fresh login.
            var header = MauiSession.Open(Begin(), "出荷", "倉庫間出荷");
            MauiSession.Answer("第二倉庫");
            Push(header, "FixButton");
            PickStatus01StockAndRegister(MauiSession.WaitFor<ShipmentWarehousePage>());

            header = MauiSession.Open(Begin(), "出荷", "出荷実績");
            Enter(header, "CustomerEntry", "C001");
            Enter(header, "ReceiverEntry", "R003");
            Push(header, "FixButton");
            PickStatus01StockAndRegister(MauiSession.WaitFor<ShipmentResultPage>());
        }
    }
}
