/*
 * Tests the data model: JSON round trips with the same Newtonsoft settings used for API calls,
 * value comparison of code types, Quantity arithmetic and formatting, slip cloning, lot-date
 * parsing, barcode check digits, and fixed-length original labels. TypeNameHandling.Auto writes
 * type names wherever a runtime type differs from its declared type, so mixed detail types survive
 * the round trip. The original-label test first deserializes SystemSettings, because parsing
 * follows the settings last received. The whole class therefore runs in a collection without
 * parallel execution.
 */
using System;
using System.Collections.Generic;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Location = MelleLix.ZaikoSuite.DataModel.Master.Location;

namespace ZaikoSuite.Tests.DataModel
{
    /// <summary>
    /// 独自ラベルの解析は最後に受信したシステム設定を使うため、他のテストと並行させない。
    /// </summary>
    [CollectionDefinition(nameof(DataModelTests), DisableParallelization = true)]
    public class DataModelCollection
    {
    }

    /// <summary>
    /// Binds to the collection definition above, which disables parallel execution.
    /// </summary>
    [Collection(nameof(DataModelTests))]
    public class DataModelTests
    {
        // ZSAPIAccess の送信（getArgsContent）と受信（invokeAPI）と同じ設定
        private static readonly JsonSerializerSettings sendSetting = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        /// <summary>
        /// Ignoring missing members lets JSON with extra fields still deserialize.
        /// </summary>
        private static readonly JsonSerializerSettings readSetting = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, MissingMemberHandling = MissingMemberHandling.Ignore };

        /// <summary>
        /// Builds a slip with one ResultSlipDetail and one TransferSlipDetail. Article, Location
        /// and StockStatus are assigned into without being created, so the code relies on detail
        /// constructors creating them.
        /// </summary>
        private static ShipmentResultSlip sampleSlip()
        {
            var warehouse = new Warehouse { WarehouseCode = new WarehouseCode("W01"), Name = "本社倉庫" };
            var slip = new ShipmentResultSlip
            {
                SlipNo = new SlipNo("1001"),
                SlipType = ShipmentResultSlipType.WarehouseTransfer,
                WorkingStatus = ResultWorkingStatus.Inspecting,
                RegistToken = "T-1",
                Warehouse = warehouse,
                TargetWarehouse = new Warehouse { WarehouseCode = new WarehouseCode("W02") },
            };
            // 2.5m converts implicitly to Quantity; the round-trip test checks it keeps its
            // fraction.
            var detail = new ResultSlipDetail { DetailNo = 1, Lot = "L1", Lot2 = "2025/03", Quantity = 2.5m, RelatedSlipNo = new SlipNo("900") };
            detail.Article.Barcode.CodeValue = "4901234567894";
            detail.Location.LocationCode.CodeValue = "A-01";
            detail.StockStatus.StockStatusCode.CodeValue = "00";
            slip.Details.Add(detail);
            var transfer = new TransferSlipDetail { DetailNo = 2, Quantity = 3, ChangedLocation = new Location { LocationCode = new LocationCode("B-02") } };
            transfer.Article.Barcode.CodeValue = "4901234567894";
            slip.Details.Add(transfer);
            return slip;
        }

        [Fact]
        public void ResultSlipAndSearchConditionRoundTripThroughApiJson()
        {
            var login = LoginStatus.GetEmpty();
            login.Warehouse.Code = new Code("W01");
            var slip = sampleSlip();
            var condition = new ShipmentIndicationSlipSearchCondition
            {
                WorkWarehouse = login.Warehouse,
                WorkingStatus = ResultWorkingStatus.Completed,
                SlipNoStart = new SlipNo("1"),
                SlipNoEnd = new SlipNo("99"),
                MaxRecordCount = 1000,
            };

            // アプリ → サーバー：匿名オブジェクトを object として送る
            string request = JsonConvert.SerializeObject(new { loginStatus = login, slip, condition }, typeof(object), sendSetting);
            // Parses the request into a JObject and deserializes each member separately, as a
            // receiver of the anonymous argument object would.
            var body = JObject.Parse(request);
            var serializer = JsonSerializer.Create(readSetting);
            var sentSlip = body["slip"].ToObject<ShipmentResultSlip>(serializer);
            var sentCondition = body["condition"].ToObject<ShipmentIndicationSlipSearchCondition>(serializer);
            var sentLogin = body["loginStatus"].ToObject<LoginStatus>(serializer);

            // サーバー → アプリ：戻り値を T として読む
            var returned = JsonConvert.DeserializeObject<ShipmentResultSlip>(JsonConvert.SerializeObject(sentSlip, typeof(object), sendSetting), readSetting);

            // Compares serialized forms, so equality does not depend on Equals overrides in the
            // model.
            Assert.Equal(JsonConvert.SerializeObject(slip, sendSetting), JsonConvert.SerializeObject(returned, sendSetting));
            Assert.Equal(JsonConvert.SerializeObject(condition, sendSetting), JsonConvert.SerializeObject(sentCondition, sendSetting));
            // The embedded type names let each detail come back as its concrete type.
            Assert.IsType<ResultSlipDetail>(returned.Details[0]);
            Assert.Equal("B-02", ((TransferSlipDetail)returned.Details[1]).ChangedLocation.LocationCode.CodeValue);
            Assert.Equal(2.5m, (decimal)returned.Details[0].Quantity);
            // The warehouse code was set as a plain Code but reads back as a WarehouseCode.
            Assert.Equal("W01", (sentLogin.Warehouse.Code as WarehouseCode)?.CodeValue);
            Assert.Equal("A-01", (returned.Details[0].Location.Code as LocationCode)?.CodeValue);
        }

        [Fact]
        public void CodesCompareByValueWithStringsAndEachOther()
        {
            var warehouse = new Warehouse();
            Assert.True(warehouse.Code == "");
            // Code types of different classes compare equal when their values are equal.
            Assert.True(new ArticleBarcode("123") == new Code("123"));
            Assert.True(new ITFCode("14901234567891") == "14901234567891");
            Assert.False(new SlipNo("1") == new SlipNo("2"));
            // Comparing with null gives false rather than throwing.
            Assert.False(new SlipNo("1") == null);
            Assert.True(new LocationCode("A").CompareTo("B") < 0);
            // CodeLongValue parses the value as a number, so "1001" gives 1001.
            Assert.Equal(1001L, new SlipNo("1001").CodeLongValue);
            Assert.Throws<ArgumentException>(() => new LocationCode("").Validate());
            // Half-width katakana lies outside Code 128's ASCII set, so validation rejects it.
            Assert.Throws<ArgumentException>(() => new ArticleBarcode("ｱｲｳ").ValidateCode128());
        }

        [Fact]
        public void QuantityCalculatesAndFormatsWithDecimalDigits()
        {
            // An int converts implicitly and += adds a decimal, so 1 + 1.25 = 2.25.
            Quantity q = 1;
            q += 1.25m;
            Assert.True(q == 2.25m);
            // The explicit cast to int drops the fraction, turning 2.25 into 2.
            Assert.Equal(2, (int)q);
            try
            {
                // SetDefaultFormat changes a static format, so the finally block restores 0 for
                // other tests. With 2 digits, 1234.5 formats as "1,234.5" with no trailing zero;
                // ToStringHT omits the group separator.
                Quantity.SetDefaultFormat(2);
                Assert.Equal("1,234.5", ((Quantity)1234.5m).ToString());
                Assert.Equal("1234.5", ((Quantity)1234.5m).ToStringHT());
                Quantity.SetDefaultFormat(0);
                // With 0 digits, 1234.5 rounds up to "1,235".
                Assert.Equal("1,235", ((Quantity)1234.5m).ToString(Quantity.DEFAULT_FORMAT));
            }
            finally
            {
                Quantity.SetDefaultFormat(0);
            }
            Assert.Equal(12m, (decimal)Quantity.Parse("12"));
            // An empty string raises FormatException.
            Assert.Throws<FormatException>(() => Quantity.Parse(""));
        }

        [Fact]
        public void CloneCopiesDetailListSoEditsDoNotLeakBack()
        {
            var slip = sampleSlip();
            var clone = slip.Clone() as ShipmentResultSlip;
            // Edits only the clone's first detail and list; the asserts show the original keeps 2
            // details and 2.5.
            clone.Details[0].Quantity = 9;
            clone.Details.RemoveAt(1);
            Assert.Equal(2, slip.Details.Count);
            Assert.Equal(2.5m, (decimal)slip.Details[0].Quantity);
        }

        [Fact]
        public void LotDatesAreReadInTheConfiguredFormat()
        {
            var parser = DateTimeParser.Instance;
            Assert.Equal(new List<string> { "2025/03/15" }, parser.DateFormating("20250315", DateFormatingType.YearMonthDay1, AddDateType.None));
            // The Japanese era form R7.3.15 (Reiwa 7) gives the same date as 20250315.
            Assert.Equal(new List<string> { "2025/03/15" }, parser.DateFormating("R7.3.15", DateFormatingType.YearMonthDay1, AddDateType.None));
            Assert.Equal(new List<string> { "2025/03" }, parser.DateFormating("2503", DateFormatingType.YearMonth1, AddDateType.None));
            // "201210" fits two readings: yyMMdd gives 2020/12/10 and yyyyMM gives 2012/10, so
            // both candidates come back in that order.
            Assert.Equal(new List<string> { "2020/12/10", "2012/10" }, parser.DateFormating("201210", DateFormatingType.YearMonth2, AddDateType.None));
            // Month 13 is not a valid date, so no candidates are returned.
            Assert.Empty(parser.DateFormating("20251332", DateFormatingType.YearMonthDay1, AddDateType.None));
            Assert.Empty(parser.DateFormating("2000/01/01", DateFormatingType.YearMonthDay1, AddDateType.Before));
            Assert.False(parser.IsDateFormating(DateFormatingType.None));
        }

        [Fact]
        public void BarcodeKindsAreRecognisedByTheirCheckDigit()
        {
            // EAN-13 check: for 490123456789, the odd-position digits sum to 24 and the
            // even-position digits sum to 34 × 3 = 102. The total 126 gives check digit (10 − 6) %
            // 10 = 4, so the code ending in 0 fails.
            Assert.True(ProductTag.MatchesJAN("4901234567894"));
            Assert.False(ProductTag.MatchesJAN("4901234567890"));
            // GTIN-14 check: weighting the 13 digits 3,1,3,… from the right sums to 129, so the
            // check digit is 10 − 9 = 1.
            Assert.True(ProductTag.MatchesITF("14901234567891"));
            // Application identifier 01 with 14 digits, then 10 with a lot, written without
            // parentheses; the next assert uses the parenthesised form.
            Assert.True(ProductTag.MatchesGS1_128("011490123456789110LOT1"));
            Assert.True(ProductTag.MatchesGS1_128_2("(01)14901234567891(10)LOT1"));
            Assert.False(ProductTag.MatchesGS1_128("4901234567894"));
        }

        [Fact]
        public void OriginalLabelIsReadWithTheReceivedLayout()
        {
            // 独自ラベルの書式はサーバーから受信したシステム設定に従う（固定長：キーコード1-13桁、ロット14-19桁、数量20-24桁・小数2桁）
            var settings = new SystemSettings
            {
                EnabledOriginalLabel = true, OriginalLabelIsFixedLength = true,
                OriginalLabelFixLenMinLength = 24, OriginalLabelFixLenMaxLength = 24,
                OriginalLabelFixLenKeyCodeHeadPos = 1, OriginalLabelFixLenKeyCodeTailPos = 13,
                OriginalLabelFixLenLot1HeadPos = 14, OriginalLabelFixLenLot1TailPos = 19,
                OriginalLabelFixLenQuantityHeadPos = 20, OriginalLabelFixLenQuantityTailPos = 24, OriginalLabelFixLenQuantityDecimalDigits = 2,
            };
            // The result is discarded. Deserializing is what makes these settings the ones
            // ParseOriginalLabel uses.
            JsonConvert.DeserializeObject<SystemSettings>(JsonConvert.SerializeObject(settings), readSetting);

            // Positions 1–13 give "4901234567894", 14–19 give "LOT001", and 20–24 give "00150";
            // with 2 decimal digits that quantity becomes 1.50.
            var tag = ProductTag.ParseOriginalLabel("4901234567894LOT00100150");
            Assert.Equal("4901234567894", tag.Article.Barcode.CodeValue);
            Assert.Equal("LOT001", tag.Lot);
            Assert.Equal(1.5m, (decimal)tag.Quantity);
            // Thirteen characters is below the 24-character minimum, so the result is null rather
            // than an exception.
            Assert.Null(ProductTag.ParseOriginalLabel("4901234567894"));
            // A non-digit in the quantity field makes inserting the decimal point fail, and the
            // cause is carried as the inner exception.
            var ex = Assert.Throws<FormatException>(() => ProductTag.ParseOriginalLabel("4901234567894LOT0010015X"));
            Assert.Contains("小数点を自動挿入できません", ex.InnerException.Message);
        }
    }
}
