// ラベルプリンター SDK の束縛（001）を、JNI の代役と代役のプリンターの上で動かすテスト。
using Com.Rendatix.Sdk.Lmprinter;
using Com.Rendatix.Sdk.Lmprinter.Setting;
using Vendor;
using Xunit;

namespace ZaikoSuite.Tests.Bindings
{
    /// <summary>
    /// Joins the "JniDevices" xUnit collection, so these tests never run at the same time as other
    /// classes in it. That matters because Open clears and re-pairs the shared LabelPrinters list.
    /// </summary>
    [Collection("JniDevices")]
    public class LabelPrinterBindingTests
    {
        /// <summary>
        /// This is the address of the printer under test. Open selects the search channel whose
        /// ChannelInfo equals it.
        /// </summary>
        const string Mac = "00:80:92:AA:BB:01";

        /// <summary>
        /// Resets the paired printers, pairs the target with the requested error state plus a
        /// second model, searches over Bluetooth, picks the target's channel and opens a driver on
        /// it. The caller owns the returned driver and must call CloseChannel.
        /// </summary>
        static (PrinterDriver driver, LabelPrinterDevice device) Open(LabelPrinterError error = LabelPrinterError.NoError)
        {
            LabelPrinters.Clear();
            var device = LabelPrinters.Pair("RJ-3150Ai", Mac);
            device.Error = error;
            // The second printer makes the search return two channels, so selecting by address is
            // actually exercised.
            LabelPrinters.Pair("TD-2135NWB", "00:80:92:AA:BB:02");

            PrinterSearchResult result = PrinterSearcher.StartBluetoothSearch(null);
            // Single fails the test if the address matches no channel or more than one.
            Channel channel = result.Channels.Single(c => c.ChannelInfo == Mac);
            Assert.Equal("RJ-3150Ai", channel.ExtraInfo[Channel.ExtraInfoKey.ModelName]);
            PrinterDriver driver = PrinterDriverGenerator.OpenChannel(channel).Driver;
            Assert.NotNull(driver);
            return (driver, device);
        }

        /// <summary>
        /// Two replacers keyed by template object name, both Shift-JIS. The "^CR" in the second
        /// value is expected to reach the print job unchanged.
        /// </summary>
        static List<TemplateObjectReplacer> Replacers() => new List<TemplateObjectReplacer>
        {
            new TemplateObjectReplacer("articleCode", "A-001", TemplateObjectReplacer.Encode.ShiftJis),
            new TemplateObjectReplacer("name", "商品^CR名前", TemplateObjectReplacer.Encode.ShiftJis),
        };

        [Fact]
        public void PrintsTemplateWithReplacersOnSearchedPrinter()
        {
            var (driver, device) = Open();
            try
            {
                var settings = new RJTemplatePrintSettings(PrinterModel.RJ3150Ai);
                settings.NumCopies = 3;
                // Reads the status and requests the template list before printing; the print must
                // still succeed after these calls.
                Assert.NotNull(driver.PrinterStatus);
                driver.RequestTemplateInfoList();

                // The template key is boxed as a Java Integer, as the binding's signature
                // requires.
                PrintError error = driver.PrintTemplate(new Java.Lang.Integer(7), settings, Replacers());

                // ErrorCode values are objects, not C# enum values, so they are compared by
                // reference.
                Assert.Same(PrintError.ErrorCode.NoError, error.Code);
                var job = Assert.Single(device.Prints);
                Assert.Equal(7, job.TemplateKey);
                Assert.Equal(3, job.Copies);
                // The job records the model enum's name "RJ3150Ai", not the paired name with a
                // hyphen.
                Assert.Equal("RJ3150Ai", job.PrinterModel);
                Assert.Equal("A-001", job["articleCode"]);
                Assert.Equal("商品^CR名前", job["name"]);
                // One encoding is recorded per replacer, in list order.
                Assert.Equal(new[] { "ShiftJis", "ShiftJis" }, job.Encodes);
            }
            finally
            {
                driver.CloseChannel();
            }
            // Checked after the finally block, which shows that CloseChannel reached the device.
            Assert.False(device.IsOpen);
        }

        [Theory]
        [InlineData(LabelPrinterError.CoverOpen, "PrinterStatusErrorCoverOpen")]
        [InlineData(LabelPrinterError.NoPaper, "PrinterStatusErrorPaperEmpty")]
        public void PrinterErrorComesBackAsPrintErrorCodeAndNothingIsPrinted(LabelPrinterError state, string code)
        {
            var (driver, device) = Open(state);
            try
            {
                PrintError error = driver.PrintTemplate(new Java.Lang.Integer(1), new RJTemplatePrintSettings(PrinterModel.RJ3150Ai), Replacers());

                Assert.NotSame(PrintError.ErrorCode.NoError, error.Code);
                // The printer state maps to the code's name; for example, CoverOpen gives
                // "PrinterStatusErrorCoverOpen".
                Assert.Equal(code, error.Code.ToString());
                // A printer error must leave no job behind.
                Assert.Empty(device.Prints);
            }
            finally
            {
                driver.CloseChannel();
            }
        }
    }
}
