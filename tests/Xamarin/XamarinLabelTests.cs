// Xamarin 版アプリ(005)の試験: 現品票の発行。設定メニューでペアリング済みのプリンターを選び、QRコード現品票の設定をして、
// 現品票発行で印刷する。Bluetooth でプリンターへ送られた印刷コマンドを確かめる。
using System.IO;
using System.Text;
using Android.Bluetooth;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.LabelPublication;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    /// <summary>
    /// Runs in the "Server" collection, one test at a time with its other classes.
    /// </summary>
    [FromSeed]
    [Collection("Server")]
    public class XamarinLabelTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>プリンターが受け取ったバイト列(接続ごと)</summary>
        private sealed class Received : MemoryStream
        {
            /// <summary>
            /// The list is shared with the test. One entry is added per connection when the stream
            /// is disposed, so sessions.Count counts closed connections.
            /// </summary>
            public readonly List<byte[]> Sessions;
            public Received(List<byte[]> sessions) { Sessions = sessions; }
            /// <summary>
            /// The bytes are copied under a lock on the shared list before the base dispose runs.
            /// </summary>
            protected override void Dispose(bool disposing) { lock (Sessions) Sessions.Add(ToArray()); base.Dispose(disposing); }
        }

        /// <summary>メニューの歯車から設定・確認を開く。</summary>
        private static void OpenSettings()
        {
            // Waits until the main menu is up, then runs the host a little longer before tapping
            // the gear image.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            AndroidHost.Tap(AndroidHost.Find<ImageView>(Resource.Id.titleSettingsButtonImage));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is SettingMenuActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
        }

        [Fact]
        public void ProductTagPrintsTwoArticlesOnThePrinterChosenInSettings()
        {
            // All printer connections, from both pairings of the printer, add to this one list.
            var sessions = new List<byte[]>();
            XamarinSession.Begin(ApplicationEditionType.INV);
            // The headset is paired in the AudioVideo class with a throwaway stream. Since only
            // imaging devices are offered, it must not appear in the list.
            AndroidHost.PairBluetoothDevice("Headset", "00:11:22:33:44:01", MajorDeviceClass.AudioVideo, () => new MemoryStream());
            AndroidHost.PairBluetoothDevice("ZQ520", "00:11:22:33:44:55", MajorDeviceClass.Imaging, () => new Received(sessions));

            // 設定・確認: プリンター(画像機器だけが候補)を選んで確定、QRコード現品票は入数を印字
            OpenSettings();
            XamarinSession.Open<PrinterSettingActivity>("プリンター");
            AndroidHost.RunFor(700);
            Key(Keycode.F2);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), "no list: " + AndroidHost.ScreenText());
            Assert.Contains("ZQ520", AndroidHost.ScreenText());
            Assert.DoesNotContain("Headset", AndroidHost.ScreenText());
            // Index 1 is the only printer paired so far.
            AndroidHost.ChooseDialogItem(1);   // 先頭は「なし」
            AndroidHost.RunFor(700);
            Key(Keycode.F4);
            OpenSettings();   // 設定を終えるとメニューへ戻る
            XamarinSession.Open<QRLabelSettingActivity>("QRコード現品票");
            AndroidHost.RunFor(700);
            // Tapping toggles the switch on; the saved preference below must then be true.
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Switch>(Resource.Id.printPackagedQuantitySwitch));
            Key(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            var pref = AndroidHost.CurrentActivity.GetSharedPreferences("pref", Android.Content.FileCreationMode.Private);
            // All three saved values are compared at once as a tuple.
            Assert.Equal(("ZQ520", "00:11:22:33:44:55", true),
                (pref.GetString("printerName", ""), pref.GetString("PrinterMacAddress", ""), pref.GetBoolean("QRLabelPrintPackagedQuantity", false)));

            // 同じ名前でアドレスの違うプリンターに替えても確定できる
            AndroidHost.PairBluetoothDevice("ZQ520", "00:11:22:33:44:66", MajorDeviceClass.Imaging, () => new Received(sessions));
            OpenSettings();
            XamarinSession.Open<PrinterSettingActivity>("プリンター");
            AndroidHost.RunFor(700);
            Key(Keycode.F2);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), "no list: " + AndroidHost.ScreenText());
            // Index 2 picks the newly paired entry, after "なし" and the first printer.
            AndroidHost.ChooseDialogItem(2);
            AndroidHost.RunFor(700);
            Key(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            Assert.Equal("00:11:22:33:44:66", pref.GetString("PrinterMacAddress", ""));

            // ツール → 現品票発行
            XamarinSession.Open<SubMenuActivity>("ツール");
            XamarinSession.Open<ProductTagActivity>("現品票発行");
            AndroidHost.RunFor(700);

            // バーコード現品票: ボールペンを2枚
            Enter(Resource.Id.ArticleEdit, "4901234567894");
            // The 2 entered here is the number of tags, and it shows up in the command in
            // printed[1].
            Enter("2");
            Key(Keycode.F4);
            // The barcode tag opens two printer connections. printed[0] holds the setup sent
            // first, and printed[1] holds the label.
            Assert.True(AndroidHost.RunUntil(() => sessions.Count == 2, 10000), AndroidHost.ScreenText());

            // QRコード現品票(入数は品目の入数): ノートをロットつきで1枚。QRコード現品票の設定で入数が印字される
            Press("レイアウト");
            AndroidHost.ChooseDialogItem(1);
            AndroidHost.RunFor(700);
            Press("入数設定");
            AndroidHost.ChooseDialogItem(2);      // 品目台帳設定値
            AndroidHost.PressDialogButton(Android.Content.DialogButtonType.Positive);
            AndroidHost.RunFor(700);
            Enter(Resource.Id.ArticleEdit, "4901234567900");
            Enter("LOT-A");
            // The empty entry leaves the field between the lot and the quantity blank. It appears
            // as the empty item between LOT-A and 冊 in printed[3].
            Enter("");
            Enter("1");
            Key(Keycode.F4);
            // The QR tag adds two more connections, printed[2] and printed[3].
            Assert.True(AndroidHost.RunUntil(() => sessions.Count == 4, 10000), AndroidHost.ScreenText());

            // Each connection's bytes are decoded as UTF-8 so the Japanese text in the QR data can
            // be matched.
            var printed = sessions.Select(b => Encoding.UTF8.GetString(b)).ToList();
            Assert.StartsWith("^XA^PW440^LL320", printed[0]);   // 用紙の設定
            Assert.Contains("^FDPEN-001^FS", printed[1]);
            Assert.Contains("^BCN,100,Y,N,N^FD4901234567894^FS^PQ2^XZ", printed[1]);
            // The QR data carries the scanned barcode, the lot and the per-item quantity of 10,
            // which appears because the quantity switch was turned on above.
            Assert.Contains("^BQN,2,5^FDMA,S,4901234567900,NOTE-A4,ノート A4,LOT-A,,冊,10^FS", printed[3]);
            Assert.EndsWith("^PQ1^XZ", printed[3]);
        }
    }
}
