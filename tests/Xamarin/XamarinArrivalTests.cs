// Xamarin 版アプリ(005)の試験: 入荷の仕事。ライセンス確認の後ろから始め、画面を利用者と同じく操作し、サーバーの代役の持つデータを確かめる。
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinArrivalTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test and disposes it afterwards, so
        /// AndroidHost.Reset runs after every test and the next test starts from an empty host.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void ArrivalResultWithSupplierRegistersTwoLines()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            // システム設定: 入荷実績は仕入先を入力する
            new UIHelper().SystemSettings.HT_ArrivalResult_UseSupplier = true;
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalHeaderActivity>("入荷実績");
            XamarinSession.Enter(Resource.Id.supplierEdit, "S001");
            XamarinSession.Open<ArrivalResultActivity>("決定");

            // 登録されていない品目は断られ、入力し直せる
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4900000000000");
            XamarinSession.Answer("この品目は登録されていません");

            // Each line is entered in the same order: article, both lots, location, SKIP, then
            // quantity. Entering the quantity closes the line, so the next article starts a second
            // line.
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567894");
            XamarinSession.Enter(Resource.Id.Lot1Edit, "");
            XamarinSession.Enter(Resource.Id.Lot2Edit, "");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Press("SKIP");
            XamarinSession.Enter(Resource.Id.QuantityEdit, "5");
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567900");
            XamarinSession.Enter(Resource.Id.Lot1Edit, "");
            XamarinSession.Enter(Resource.Id.Lot2Edit, "");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-02");
            XamarinSession.Press("SKIP");
            XamarinSession.Enter(Resource.Id.QuantityEdit, "3");
            // The count is taken just before registering, so Skip(before) sees only slips this
            // test adds. Assert.Single then fails if registering adds none or more than one.
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            XamarinSession.Open<ArrivalHeaderActivity>("登録");

            var slip = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Skip(before));
            Assert.Equal("S001", slip.Supplier.SupplierCode.CodeValue);
            // The details must come back in the order they were entered, each as
            // article/lot/location/quantity with the quantity printed without decimals.
            Assert.Equal(new[] { "PEN-001//A-01-01/5", "NOTE-A4//A-01-02/3" },
                slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Lot + "/" + d.Location.LocationCode.CodeValue + "/" + d.Quantity.Value.ToString("0")));
        }

        [Fact]
        public void ArrivalCountUpListsDeletesAndModifiesLinesThenRegisters()
        {
            // システム設定: 入荷実績は数量カウントアップ(ロットを使わないので同じ品目・ロケーションを数える)
            XamarinSession.Begin(ApplicationEditionType.INV);
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpArrivalResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            decimal pen = XamarinSession.Stock("PEN-001", "A-01-01");
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalHeaderActivity>("入荷実績");
            XamarinSession.Enter(Resource.Id.supplierEdit, "S002");
            XamarinSession.Open<ArrivalResultActivity2>("決定");

            // 読むたびに 1 ずつ数え、登録されていない品目は断られる
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4900000000000");
            XamarinSession.Answer("この品目は登録されていません");
            foreach (var barcode in new[] { "4901234567894", "4901234567894", "4901234567917", "4901234567900" })
                XamarinSession.Enter(Resource.Id.ArticleEdit, barcode);
            Assert.Contains("合計　4点", AndroidHost.ScreenText());

            // 入力中の明細の一覧: 消しゴムの行を消し、ペンの行を修正して 5 足す(修正の後は一覧に戻る)
            XamarinSession.Tap(Resource.Id.CounterImage);
            // The list header "3行 / 4点" comes from the scans above: three lines (pen, eraser,
            // notebook) holding 2 + 1 + 1 = 4 units.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InputSlipListActivity && AndroidHost.ScreenText().Contains("3行 / 4点")), AndroidHost.ScreenText());
            XamarinSession.Press("ERASER-01");
            XamarinSession.Press("削除");
            XamarinSession.Answer("削除します");
            // Deleting the eraser line leaves two lines and 4 − 1 = 3 units.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("2行 / 3点")), AndroidHost.ScreenText());
            XamarinSession.Press("PEN-001");
            XamarinSession.Press("修正");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ArrivalResultActivity2), AndroidHost.ScreenText());
            // The 5 entered while modifying is added to the pen line (2 + 5 = 7), not written over
            // it. The list therefore reads 3 + 5 = 8 units, and it reopens on its own after the
            // entry.
            XamarinSession.Enter(Resource.Id.QuantityEdit, "5");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InputSlipListActivity && AndroidHost.ScreenText().Contains("2行 / 8点")), AndroidHost.ScreenText());
            AndroidHost.PressKey(Android.Views.Keycode.F1);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ArrivalResultActivity2), AndroidHost.ScreenText());

            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-02");
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567917");
            // One eraser at the new location A-01-02 brings the total to 8 + 1 = 9.
            Assert.Contains("合計　9点", AndroidHost.ScreenText());
            XamarinSession.Open<ArrivalHeaderActivity>("登録");

            var slip = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Skip(before));
            Assert.Equal("S002", slip.Supplier.SupplierCode.CodeValue);
            // Each expected row is article/location/stock status code/quantity. The deleted eraser
            // line at A-01-01 must not appear, and the modified pen line must carry 7.
            Assert.Equal(new[] { "PEN-001/A-01-01/00/7", "NOTE-A4/A-01-01/00/1", "ERASER-01/A-01-02/00/1" },
                slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.LocationCode.CodeValue + "/" + d.StockStatus.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(pen + 7, XamarinSession.Stock("PEN-001", "A-01-01"));
        }

        [Fact]
        public void ArrivalCountUpRulesRefuseZeroAddOrOverwriteTheLineAndDetailOnlyInputStaysForTheNextSlip()
        {
            // 仕入先を入力しない設定では、メニューから明細だけを入力する数量カウントアップ画面が開く
            XamarinSession.Begin(ApplicationEditionType.INV);
            var settings = new UIHelper().SystemSettings;
            settings.HT_ArrivalResult_UseSupplier = false;
            settings.QuantityCountUpArrivalResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalResultActivity2>("入荷実績");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            // This single scan counts the pen line as 1, the base for the quantity rules below.
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567894");

            // 数量入力: 0 は断られ、打った数は行の数に足され、上書では行の数そのものになる
            XamarinSession.Key(Android.Views.Keycode.F3);
            // A zero quantity must be refused with this message and leave the line at 1.
            XamarinSession.Enter(Resource.Id.QuantityEdit, "0");
            XamarinSession.Answer("数量に0は指定できません");
            // In add mode 4 is added to the existing 1, giving 5.
            XamarinSession.Enter(Resource.Id.QuantityEdit, "4");
            Assert.Contains("合計　5点", AndroidHost.ScreenText());
            // Two more F3 presses move input to the total-quantity field. There 10 replaces the
            // line's 5 instead of being added to it, so the total reads 10.
            XamarinSession.Key(Android.Views.Keycode.F3);
            XamarinSession.Key(Android.Views.Keycode.F3);
            XamarinSession.Enter(Resource.Id.TotalQuantityEdit, "10");
            Assert.Contains("合計　10点", AndroidHost.ScreenText());

            // 明細だけの入力では、登録の後も画面に留まり次の伝票をロケーションから始める
            XamarinSession.Press("登録");
            // Registration is checked by polling the server for one more slip, for up to 10000,
            // rather than by waiting for a screen change.
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1, 10000), AndroidHost.ScreenText());
            // Because only details are entered, the screen stays open after registering and puts
            // focus back on location for the next slip.
            Assert.IsType<ArrivalResultActivity2>(AndroidHost.CurrentActivity);
            Assert.Equal(Resource.Id.LocationEdit, XamarinSession.Focused.Id);
            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            // With the supplier turned off, the slip is registered with an empty supplier code.
            Assert.Equal("", slip.Supplier.SupplierCode.CodeValue);
            Assert.Equal("PEN-001/A-01-01/10", Assert.Single(slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.LocationCode.CodeValue + "/" + d.Quantity.Value.ToString("0"))));
        }

        [Fact]
        public void ArrivalInspectionInspectsLinesAndRegistersShortage()
        {
            // Arrival inspection is run under the Enterprise edition, unlike the INV edition used
            // by the other tests.
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalInspectionHeaderActivity>("入荷検品");
            XamarinSession.Enter(Resource.Id.arrival_inspection_header_TargetSlipNoEdit, "0000000102");
            // The supplier name on screen shows that the slip number was found before confirming.
            Assert.Contains("東京紙工", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.footer_innerlayout_ConfirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ArrivalInspectionActivity, 5000), AndroidHost.ScreenText());

            // 1行目は予定数どおり、2行目は足りないまま検品済にする
            foreach (var input in new[] { "4901234567917", "L2601", "2027-06", "A-01-02" }) XamarinSession.Enter(input);
            XamarinSession.Press("SKIP");
            XamarinSession.Enter("40");
            // The second line leaves its second lot empty and gets only 5.
            foreach (var input in new[] { "4901234567894", "L2601", "", "B-01-01" }) XamarinSession.Enter(input);
            XamarinSession.Press("SKIP");
            XamarinSession.Enter("5");
            XamarinSession.Press("済");
            Assert.Contains("残数:7", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.AnswerYesImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("全て検品済です"), 5000), AndroidHost.ScreenText());

            // The registered result is looked up by its link to the indication slip, not by
            // position in the list.
            var result = ZaikoSuiteServer.Data.ArrivalResults.Single(r => r.IndicationSlipNo.CodeValue == "0000000102");
            Assert.Equal(new[] { "ERASER-01/L2601/A-01-02/40", "PEN-001/L2601/B-01-01/5" },
                result.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Lot + "/" + d.Location.LocationCode.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            // The indication counts as completed even though one line was inspected short.
            Assert.Equal(ResultWorkingStatus.Completed, ZaikoSuiteServer.Data.ArrivalIndications.Single(i => i.SlipNo.CodeValue == "0000000102").WorkingStatus);
        }

        [Fact]
        public void ArrivalCountUpSlipListKeepsLinesBeyond300()
        {
            // 数量カウントアップの入荷で 300 行を読んだ伝票に、上限の知らせの後［数量入力］で 301 行目を足す
            XamarinSession.Begin(ApplicationEditionType.INV);
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpArrivalResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalHeaderActivity>("入荷実績");
            XamarinSession.Enter(Resource.Id.supplierEdit, "S002");
            var screen = XamarinSession.Open<ArrivalResultActivity2>("決定");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567894");
            // The private field is looked up on ShipmentResultActivity2. FieldInfo.GetValue
            // accepts only an instance of that type or a type derived from it, so screen must be
            // one.
            var details = ((ResultSlip)typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment.ShipmentResultActivity2)
                .GetField("shipmentResultSlip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen)).Details;
            for (int n = 2; n <= 300; n++)
            {
                var line = (SlipDetail)details[0].Clone();
                line.DetailNo = n;
                line.Location.Code.CodeValue = "Z-" + n;
                details.Add(line);
            }
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567900");
            // A scan on a slip already at 300 lines must bring up this limit message.
            XamarinSession.Answer("300行超えました");
            XamarinSession.Press("数量入力");
            XamarinSession.Enter("2");
            Assert.Equal(301, details.Count);
            string total = AndroidHost.Find<TextView>(Resource.Id.CounterLabel).Text;

            // 入力中の明細の一覧を開いて戻っても、301 行とも伝票に残る
            XamarinSession.Tap(Resource.Id.CounterImage);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InputSlipListActivity && AndroidHost.ScreenText().Contains("300行")), AndroidHost.ScreenText());
            AndroidHost.PressKey(Android.Views.Keycode.F1);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ArrivalResultActivity2), AndroidHost.ScreenText());
            Assert.Equal(301, details.Count);
            Assert.Equal(total, AndroidHost.Find<TextView>(Resource.Id.CounterLabel).Text);
        }
    }
}
