// MAUI アプリの入荷の業務（入荷実績・入荷検品・入荷返品・倉庫間入荷）を、ライセンス確認の後ろから利用者と同じ操作で行い、
// サーバーの代役に残ったものを確かめる。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// Drives the arrival screens the way a user would, by typing into named entries, pressing
    /// named buttons and answering notices, and then checks what landed in the shared server data.
    /// Every test starts a new menu session with MauiSession.Begin and opens its screen through the
    /// menu. Registration shows up in ZaikoSuiteServer.Data only after the host has run, so each
    /// test records a count first and then polls with MauiHost.RunUntil, using the current screen
    /// text as the failure message. Because that data is shared, tests that switch on count-up or
    /// switch off lots restore those settings in finally, and the return test credits back the
    /// stock it took. The xUnit collection AndroidHost keeps these tests from running in parallel
    /// with other classes in that collection.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiArrivalTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>入荷実績などの明細画面で一行を入れる（品目、ロット、ロケーション、在庫状態、数量の順に出る欄へ）。</summary>
        private void EnterLine(Page page, string article, string location, string quantity, string lot1 = null, string lot2 = null, string stockStatus = null)
        {
            MauiSession.Type(page, "ArticleEntry", article);
            if (lot1 != null) MauiSession.Type(page, "Lot1Entry", lot1);
            if (lot2 != null) MauiSession.Type(page, "Lot2Entry", lot2);
            MauiSession.Type(page, "LocationEntry", location);
            // When a status name is given, the change button opens a choice that is answered with
            // that name. Otherwise the step is skipped and the page's default status stays. The
            // quantity is always typed last.
            if (stockStatus != null)
            {
                MauiSession.Press(page, "StockStatusChangeButton");
                MauiSession.Answer(stockStatus);
            }
            else MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "QuantityEntry", quantity);
        }

        /// <summary>
        /// 入荷実績: 仕入先を入れて明細を2行、明細一覧で1行を削除し1行の数量とヘッダ（仕入先、作業番号）を修正して登録する。
        /// 数量カウントアップの設定では ArrivalResultPage2 でロケーションの後に品目を読んだ数だけ数量が増え、伝票ごと登録される。
        /// </summary>
        [Fact]
        public void ArrivalResult_HeaderThenLines_Registered()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.INV);
            var header = MauiSession.Open(menu, "入荷", "入荷実績");
            MauiSession.Type(header, "SupplierEntry", "S001");
            MauiSession.Press(header, "FixButton");
            // With count-up off, fixing the header leads to ArrivalResultPage rather than
            // ArrivalResultPage2.
            var page = MauiSession.WaitFor<ArrivalResultPage>();
            // The first line is the one that survives, with lots L1/L2 at A-01-02. The second line
            // carries a changed stock status and is deleted below.
            EnterLine(page, "4901234567894", "A-01-02", "5", "L1", "L2");
            EnterLine(page, "4901234567900", "A-01-01", "3", "L3", "L4", "不良品");
            MauiSession.Press(page, "InputListImage");
            var list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
            var lines = MauiHost.Control<CollectionView>(list, "DetailCollectionView");
            // Row index 1 is the second line entered, 4901234567900. Deleting it leaves only the
            // first line, which Assert.Single checks at the end.
            MauiHost.TapItem(lines, 1);
            MauiSession.Press(list, "DeleteButton");
            // Answer returns the notice's text, so the confirmation wording is checked in the same
            // step that answers はい.
            Assert.Equal("選択した明細を削除します。", MauiSession.Answer("はい"));
            MauiHost.TapItem(lines, 0);
            // Copy on the selected first line goes back to the same page instance, so that line is
            // edited in place and no new page is opened.
            MauiSession.Press(list, "CopyButton");
            Assert.Same(page, MauiSession.WaitFor<ArrivalResultPage>());
            // The status step is skipped and quantity 8 is typed over the original 5. The list
            // then comes back, and the final assertion expects 8.
            MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "QuantityEntry", "8");
            list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
            MauiSession.Press(list, "HeaderInfoStackLayout");
            MauiSession.Press(list, "CopyButton");
            var headerEdit = MauiSession.WaitFor<ArrivalHeaderPage>();
            // The supplier label and AddButton1 are pressed before their entries are typed. The
            // registered slip is then expected to carry S002 and W-77 instead of S001 and no work
            // number.
            MauiSession.Press(headerEdit, "SupplierDisplayLabel");
            MauiSession.Type(headerEdit, "SupplierEntry", "S002");
            MauiSession.Press(headerEdit, "AddButton1");
            MauiSession.Type(headerEdit, "WorkNoEntry", "W-77");
            MauiSession.Press(headerEdit, "FixButton");
            list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
            // 作業番号の行を隠した表示でヘッダを確定しても、伝票の作業番号は消えない
            Preferences.Set("SettingsDisplayItemArrivalResultWorkNo", false);
            MauiSession.Press(list, "HeaderInfoStackLayout");
            MauiSession.Press(list, "CopyButton");
            MauiSession.Press(MauiSession.WaitFor<ArrivalHeaderPage>(), "FixButton");
            list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
            // Back from the list returns to the same detail page. Pressing Skip there with no line
            // in progress is what registers the whole slip.
            MauiSession.Press(list, "BackButton");
            Assert.Same(page, MauiSession.WaitFor<ArrivalResultPage>());
            // The count is taken just before registering, so RunUntil waits for exactly one new
            // slip.
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            MauiSession.Press(page, "SkipButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            Assert.Equal(MelleLix.ZaikoSuite.DataModel.Slip.ArrivalResultSlipType.Result, slip.SlipType);
            Assert.Equal("S002", slip.Supplier.Code.CodeValue);
            Assert.Equal("W-77", slip.WorkNo);
            var line = Assert.Single(slip.Details);
            // Quantity 8 is the edited value. Article, lots and location still come from the first
            // EnterLine call.
            Assert.Equal(("4901234567894", "L1", "L2", "A-01-02", 8m), (line.Article.Barcode.CodeValue, line.Lot, line.Lot2, line.Location.Code.CodeValue, line.Quantity.Value));

            // 数量カウントアップ（ロットを使わない設定）では ArrivalResultPage2: ロケーション、品目を読むたびに数量が増え、伝票ごと登録する
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // The settings object lives on the shared server data. It is changed before the new
            // session begins and put back in finally even if an assertion fails.
            settings.QuantityCountUpArrivalResult = true;
            // With both lots off, the count-up page asks only for a location and then article
            // scans.
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷実績");
                MauiSession.Type(header, "SupplierEntry", "S001");
                MauiSession.Press(header, "FixButton");
                var page2 = MauiSession.WaitFor<ArrivalResultPage2>();
                MauiSession.Type(page2, "LocationEntry", "B-01-01");
                // Scanning the same article twice adds to one line. 4901234567917 read twice gives
                // 2 and 4901234567900 read once gives 1, in that order, all at B-01-01.
                foreach (var code in new[] { "4901234567917", "4901234567917", "4901234567900" })
                {
                    MauiSession.Type(page2, "ArticleEntry", code);
                }
                before = ZaikoSuiteServer.Data.ArrivalResults.Count;
                MauiSession.Press(page2, "SkipButton");
                Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
                slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
                Assert.Equal(new[] { ("4901234567917", 2m), ("4901234567900", 1m) }, slip.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
                Assert.All(slip.Details, d => Assert.Equal("B-01-01", d.Location.Code.CodeValue));
            }
            finally
            {
                // Count-up goes back off and lots back on, the setup that EnterLine and the other
                // tests in the class enter lines against.
                settings.QuantityCountUpArrivalResult = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 入荷実績（数量カウントアップ）: 300 行の伝票に、上限の知らせの後［数量入力］で 301 行目を足し、明細一覧で1行を削除して戻っても、
        /// 一覧に出ない 301 行目は伝票に残る。
        /// </summary>
        [Fact]
        public void ArrivalResultCountUp_DeleteInListOf301Lines_KeepsLineBeyond300()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.QuantityCountUpArrivalResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷実績");
                MauiSession.Type(header, "SupplierEntry", "S001");
                MauiSession.Press(header, "FixButton");
                var page = MauiSession.WaitFor<ArrivalResultPage2>();
                MauiSession.Type(page, "LocationEntry", "A-01-01");
                MauiSession.Type(page, "ArticleEntry", "4901234567894");
                // The page's private arrivalResultSlip field is read by reflection, so lines can
                // be added without scanning and the line count can be watched. Details() reads the
                // field again on every call.
                var slipField = typeof(ArrivalResultPage2).GetField("arrivalResultSlip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                List<MelleLix.ZaikoSuite.DataModel.Slip.SlipDetail> Details() => ((MelleLix.ZaikoSuite.DataModel.Slip.Slip)slipField.GetValue(page)).Details;
                // 2～300 行目は1行目の写しをロケーションを変えて足す（300 回読む代わり）
                for (int n = 2; n <= 300; n++)
                {
                    var line = (MelleLix.ZaikoSuite.DataModel.Slip.SlipDetail)Details()[0].Clone();
                    line.DetailNo = n;
                    line.Location.Code.CodeValue = "Z-" + n;
                    Details().Add(line);
                }
                // With 300 lines already present, the next scan shows a notice containing
                // 300行超えました. After OK, the quantity-input button and quantity 2 are what bring the
                // count to 301.
                MauiSession.Type(page, "ArticleEntry", "4901234567900");
                Assert.Contains("300行超えました", MauiSession.Answer("OK"));
                MauiSession.Press(page, "StdLocationButton");  // 数量入力
                MauiSession.Type(page, "QuantityEntry", "2");
                Assert.True(MauiHost.RunUntil(() => Details().Count == 301), ScreenText.Dump(MauiHost.CurrentPage));

                // 明細一覧（300 行まで出る）で1行目を削除して戻る
                MauiSession.Press(page, "InputListImage");
                var list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
                // Row 0 is the first line. The 301st line, 4901234567900, is not among the rows
                // the list shows.
                MauiHost.TapItem(MauiHost.Control<CollectionView>(list, "DetailCollectionView"), 0);
                MauiSession.Press(list, "DeleteButton");
                Assert.Equal("選択した明細を削除します。", MauiSession.Answer("はい"));
                list = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Common.InputSlipListPage>();
                MauiSession.Press(list, "BackButton");
                Assert.Same(page, MauiSession.WaitFor<ArrivalResultPage2>());
                // 301 minus the deleted row leaves 300, and the unshown line is still last. This
                // proves the list did not drop the line it never displayed when it handed the
                // lines back.
                Assert.Equal(300, Details().Count);
                Assert.Equal("4901234567900", Details()[^1].Article.Barcode.CodeValue);
            }
            finally
            {
                settings.QuantityCountUpArrivalResult = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 入荷検品（INV 版）: 予定No.で入荷予定を出して検品を始め、1行目は予定数どおり、2行目は不足のまま検品済にする（不足登録）。
        /// </summary>
        [Fact]
        public void ArrivalInspection_IndicationLinesInspected_ShortageRegistered()
        {
            // Slip 0000000101 is a seeded arrival indication. Its two lines are inspected with 24
            // and 6.
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷検品");
            MauiSession.Type(header, "TargetSlipNoEntry", "0000000101");
            MauiSession.Press(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ArrivalInspectionPage>();
            // Each line goes article, lot 1, lot 2, location, status, quantity. The number of
            // skips has to match the steps the inspection page shows.
            foreach (var (article, location, quantity) in new[] { ("4901234567894", "A-01-01", "24"), ("4901234567900", "A-01-02", "6") })
            {
                MauiSession.Type(page, "ArticleEntry", article);
                MauiSession.Press(page, "SkipButton");     // ロット１
                MauiSession.Press(page, "SkipButton");     // ロット２
                MauiSession.Type(page, "LocationEntry", location);
                MauiSession.Press(page, "SkipButton");     // 在庫状態（初期値）
                MauiSession.Type(page, "QuantityEntry", quantity);
            }
            // Because the second line is short, confirming asks with text containing 残数:4.
            // Answering はい then brings a notice that everything is inspected, which is answered
            // with 戻る.
            MauiSession.Press(page, "StdLocationButton");  // 検品済（不足）
            Assert.Contains("残数:4", MauiSession.Answer("はい"));
            Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));

            // Single with a predicate fails if there is no result slip for this indication, or
            // more than one.
            var result = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults, r => r.IndicationSlipNo.CodeValue == "0000000101");
            Assert.Equal(new[] { ("4901234567894", 24m), ("4901234567900", 6m) }, result.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
            var indication = ZaikoSuiteServer.Data.ArrivalIndications.Single(i => i.SlipNo.CodeValue == "0000000101");
            // The first line is done at its full quantity. The second is marked shortage-done and
            // not done.
            Assert.Equal(new[] { (true, false), (false, true) }, indication.Details.Select(d => (d.IsDone, d.IsShortageDone)));
        }

        /// <summary>
        /// 入荷検品: 在庫状態の段で［在庫状態］の一覧から「不良品」を選んで数量を入れると、その行は不良品で登録される。
        /// </summary>
        [Fact]
        public void ArrivalInspection_StockStatusChosenFromList_Registered()
        {
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷検品");
            MauiSession.Type(header, "TargetSlipNoEntry", "0000000101");
            MauiSession.Press(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ArrivalInspectionPage>();
            MauiSession.Type(page, "ArticleEntry", "4901234567894");
            MauiSession.Press(page, "SkipButton");     // ロット１
            MauiSession.Press(page, "SkipButton");     // ロット２
            MauiSession.Type(page, "LocationEntry", "A-01-01");
            MauiSession.Press(page, "StockStatusChangeButton");
            MauiSession.Answer("不良品");
            MauiSession.Type(page, "QuantityEntry", "24");

            // Single is taken before waiting, so the result slip for the indication must already
            // exist here. RunUntil then waits for its first line to arrive.
            var result = ZaikoSuiteServer.Data.ArrivalResults.Single(r => r.IndicationSlipNo.CodeValue == "0000000101");
            Assert.True(MauiHost.RunUntil(() => result.Details.Count == 1), ScreenText.Dump(MauiHost.CurrentPage));
            // The line entered with 不良品 is expected to carry stock status code 01 and quantity 24.
            Assert.Equal(("4901234567894", "01", 24m), (result.Details[0].Article.Barcode.CodeValue, result.Details[0].StockStatus.Code.CodeValue, result.Details[0].Quantity.Value));
        }

        /// <summary>
        /// 入荷検品: 端末が在庫状態を読み込んだ後にサーバーで加わった在庫状態（保留品）の予定行で、在庫参照から在庫を選ぶと数量の段へ進み、
        /// その在庫状態で登録される。
        /// </summary>
        [Fact]
        public void ArrivalInspection_StockChosenForStatusAddedAfterLogin_Registered()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.INV);
            // The new status is added only after Begin, so the session started before it existed.
            // The first line of indication 0000000101 is then switched to that status.
            var held = new MelleLix.ZaikoSuite.DataModel.Master.StockStatus { Code = new MelleLix.ZaikoSuite.DataModel.Code.StockStatusCode("02"), Name = "保留品", ColorR = 200, ColorG = 200 };
            ZaikoSuiteServer.Data.StockStatuses.Add(held);
            ZaikoSuiteServer.Data.ArrivalIndications.Single(i => i.SlipNo.CodeValue == "0000000101").Details[0].StockStatus = held;
            var header = MauiSession.Open(menu, "入荷", "入荷検品");
            MauiSession.Type(header, "TargetSlipNoEntry", "0000000101");
            MauiSession.Press(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ArrivalInspectionPage>();
            MauiSession.Type(page, "ArticleEntry", "4901234567894");
            // SwitchButton opens the stock reference. After a stock at A-01-01 is chosen, the page
            // should move straight to the quantity step, which RunUntil on QuantityEntry checks.
            MauiSession.Press(page, "SwitchButton");   // 在庫参照
            MauiSession.ChooseStock(i => i.Location == "A-01-01");
            Assert.Same(page, MauiSession.WaitFor<ArrivalInspectionPage>());
            Assert.True(MauiHost.RunUntil(() => MauiSession.IsShown(page, "QuantityEntry")), ScreenText.Dump(MauiHost.CurrentPage));
            MauiSession.Type(page, "QuantityEntry", "24");

            var result = ZaikoSuiteServer.Data.ArrivalResults.Single(r => r.IndicationSlipNo.CodeValue == "0000000101");
            Assert.True(MauiHost.RunUntil(() => result.Details.Count == 1), ScreenText.Dump(MauiHost.CurrentPage));
            // The registered line takes status 02 from the chosen stock.
            Assert.Equal(("4901234567894", "02"), (result.Details[0].Article.Barcode.CodeValue, result.Details[0].StockStatus.Code.CodeValue));
        }

        /// <summary>
        /// 入荷返品: 登録されていない品目は「この品目は登録されていません。」で入れ直し、在庫を超える数量は在庫マイナスの警告の後に続行し、
        /// 2行を登録すると返品の伝票が残り在庫が減る。
        /// </summary>
        [Fact]
        public void ArrivalReturn_StockMinusWarning_Registered()
        {
            var page = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷返品");
            // An unregistered barcode is entered first. Its notice is checked and answered OK
            // before the real lines are entered on the same page.
            MauiSession.Type(page, "ArticleEntry", "4909999999999");
            Assert.Equal("この品目は登録されていません。", MauiSession.Answer("OK"));
            // Sums existing quantity over all lot-less WH01 rows for one article and location,
            // whatever their status.
            decimal Stock(string article, string location) => ZaikoSuiteServer.Data.Stocks
                .Where(s => s.Article.Barcode.CodeValue == article && s.Location.Code.CodeValue == location && s.Location.Warehouse.Code.CodeValue == "WH01" && s.Lot == "")
                .Sum(s => s.ExistingQuantity.Value);
            // Stock is read before the return, so the expected values afterwards can be worked
            // out.
            decimal pen = Stock("4901234567894", "A-01-01"), note = Stock("4901234567900", "A-01-02");

            // The first line returns pen + 30, which is 30 more than is held, so its stock should
            // end at −30. The second returns 5 and should end at note − 5.
            foreach (var (article, location, quantity) in new[] { ("4901234567894", "A-01-01", pen + 30), ("4901234567900", "A-01-02", 5m) })
            {
                MauiSession.Type(page, "ArticleEntry", article);
                MauiSession.Press(page, "SkipButton");     // ロット１
                MauiSession.Press(page, "SkipButton");     // ロット２
                MauiSession.Type(page, "LocationEntry", location);
                if (!MauiSession.IsShown(page, "QuantityEntry")) MauiSession.Press(page, "SkipButton");  // 在庫状態（在庫が一つなら選ばれている）
                MauiSession.Type(page, "QuantityEntry", quantity.ToString());
                if (quantity > pen)
                {
                    // Going past the stock shows StockMinusLabel, and Skip continues with the line
                    // anyway.
                    Assert.True(MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible);
                    MauiSession.Press(page, "SkipButton");  // 続行
                }
            }
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            // Skip with no line in progress registers the slip, which should be of type Return.
            MauiSession.Press(page, "SkipButton");         // 登録
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            Assert.Equal(MelleLix.ZaikoSuite.DataModel.Slip.ArrivalResultSlipType.Return, slip.SlipType);
            Assert.Equal(2, slip.Details.Count);
            Assert.Equal((-30m, note - 5), (Stock("4901234567894", "A-01-01"), Stock("4901234567900", "A-01-02")));

            // 次の試験のために、返品した在庫を戻しておく
            foreach (var d in slip.Details)
            {
                // Each returned quantity is added back to the lot-less WH01 row with status 00,
                // both to existing and to unreserved quantity, so later tests see the seeded
                // stock.
                var stock = ZaikoSuiteServer.Data.Stocks.First(s => s.Article.Barcode.CodeValue == d.Article.Barcode.CodeValue && s.Location.Code.CodeValue == d.Location.Code.CodeValue
                    && s.Location.Warehouse.Code.CodeValue == "WH01" && s.Lot == "" && s.Status.Code.CodeValue == "00");
                stock.ExistingQuantity = stock.ExistingQuantity.Value + d.Quantity.Value;
                stock.UnreservedQuantity = stock.UnreservedQuantity.Value + d.Quantity.Value;
            }
        }

        /// <summary>
        /// 入荷返品: 端末が在庫状態を読み込んだ後にサーバーで在庫の状態が加わった状態（保留品）になっていても、ロケーションの後は
        /// その在庫の状態が選ばれて数量の段へ進み、その状態で登録される。
        /// </summary>
        [Fact]
        public void ArrivalReturn_StockOfStatusAddedAfterLogin_Registered()
        {
            var page = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷返品");
            var held = new MelleLix.ZaikoSuite.DataModel.Master.StockStatus { Code = new MelleLix.ZaikoSuite.DataModel.Code.StockStatusCode("02"), Name = "保留品", ColorR = 200, ColorG = 200 };
            ZaikoSuiteServer.Data.StockStatuses.Add(held);
            // Only the stock row is moved to the new status, so after the location is entered the
            // page has to find that stock's status on its own.
            ZaikoSuiteServer.Data.Stocks.Single(s => s.Article.Barcode.CodeValue == "4901234567900" && s.Location.Code.CodeValue == "A-01-02"
                && s.Location.Warehouse.Code.CodeValue == "WH01" && s.Lot == "").Status = held;
            MauiSession.Type(page, "ArticleEntry", "4901234567900");
            MauiSession.Press(page, "SkipButton");     // ロット１
            MauiSession.Press(page, "SkipButton");     // ロット２
            MauiSession.Type(page, "LocationEntry", "A-01-02");
            // If the status were not chosen automatically, the page would still be at the status
            // step here and this assertion would fail.
            Assert.True(MauiSession.IsShown(page, "QuantityEntry"), ScreenText.Dump(MauiHost.CurrentPage));
            MauiSession.Type(page, "QuantityEntry", "5");
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            MauiSession.Press(page, "SkipButton");         // 登録
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var line = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Last().Details);
            Assert.Equal(("4901234567900", "02", 5m), (line.Article.Barcode.CodeValue, line.StockStatus.Code.CodeValue, line.Quantity.Value));
        }

        /// <summary>
        /// 倉庫間入荷: 第二倉庫からの倉庫間出荷の伝票番号を入れて内容を確かめ、登録すると、その明細がこの倉庫の入荷になる。
        /// 入荷済みになった伝票番号をもう一度入れると断られ、在庫は動かない。
        /// </summary>
        [Fact]
        public void ArrivalWarehouse_ReceivesInterWarehouseShipmentOnce()
        {
            var page = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "倉庫間入荷");
            // Typing the slip number shows the shipment's contents, and the screen text must
            // include the source warehouse 第二倉庫.
            MauiSession.Type(page, "TargetSlipNoEntry", "0000000501");
            Assert.Contains("第二倉庫", ScreenText.Dump(page));
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            MauiSession.Press(page, "FixButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));

            var shipment = ZaikoSuiteServer.Data.ShipmentResults.Single(s => s.SlipNo.CodeValue == "0000000501");
            var arrival = ZaikoSuiteServer.Data.ArrivalResults.Last();
            // Arrival lines match the shipment lines by article and quantity in the same order,
            // and every one is placed in warehouse WH01.
            Assert.Equal(shipment.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)), arrival.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
            Assert.All(arrival.Details, d => Assert.Equal("WH01", d.Location.Warehouse.Code.CodeValue));
            // After registering, the page is back at slip number entry, ready for the repeat
            // attempt.
            Assert.True(MauiSession.IsShown(page, "TargetSlipNoEntry"));

            // Total stock over all rows is captured so the rejected repeat can be shown to change
            // nothing.
            decimal stocked = ZaikoSuiteServer.Data.Stocks.Sum(s => s.ExistingQuantity.Value);
            MauiSession.Type(page, "TargetSlipNoEntry", "0000000501");
            Assert.Equal("該当する出荷伝票がありません。", MauiSession.Answer("OK"));
            // Both the arrival count and total stock are unchanged after the refusal.
            Assert.Equal((before + 1, stocked), (ZaikoSuiteServer.Data.ArrivalResults.Count, ZaikoSuiteServer.Data.Stocks.Sum(s => s.ExistingQuantity.Value)));
        }
    }
}
