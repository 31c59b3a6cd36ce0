/*
 * Wraps the BHT device's barcode scanner as a lazily created singleton and forwards every scan to
 * whatever handler the foreground screen has set. Start creates the barcode manager, takes the
 * first scanner it reports, registers this object as that scanner's data listener and then claims
 * it. After that, Resume and Suspend claim and close the same scanner, and Finish removes the
 * listener, closes the scanner and destroys the manager.
 */
using System.Linq;
using Android.App;
using Com.Ralraria.Bhtsdk.Barcode;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Services
{
    /// <summary>
    /// BHT-1700/1800 の内蔵スキャナー。読み取ったデータを ScannedDataHandler へ渡す。
    /// </summary>
    public class Bht17001800Scanner : Java.Lang.Object, BarcodeScanner_.IBarcodeDataListener_
    {
        // シングルトンインスタンス
        private static Bht17001800Scanner instance;

        private BarcodeManager_ barcodeManager;
        private BarcodeScanner_ barcodeScanner;

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        public static Bht17001800Scanner Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bht17001800Scanner();
                }
                return instance;
            }
        }

        /// <summary>
        /// 読み取ったデータの渡し先（前面の画面が設定する）
        /// </summary>
        public BhtScanned ScannedDataHandler { get; set; }

        /// <summary>
        /// スキャナーを取得して読み取りを開始する
        /// </summary>
        public void Start()
        {
            // When the manager reports no scanner, Start returns after creating the manager and
            // leaves barcodeScanner null. Resume, Suspend and the scanner part of Finish then do
            // nothing.
            barcodeManager = BarcodeManager_.Create(Application.Context);
            barcodeScanner = barcodeManager.BarcodeScanners.FirstOrDefault();
            if (barcodeScanner == null)
            {
                return;
            }
            barcodeScanner.AddDataListener(this);
            barcodeScanner.Claim();
        }

        /// <summary>
        /// 読み取りを再開する（スキャナーを占有する）
        /// </summary>
        public void Resume()
        {
            barcodeScanner?.Claim();
        }

        /// <summary>
        /// 読み取りを止める（スキャナーを解放する）
        /// </summary>
        public void Suspend()
        {
            barcodeScanner?.Close();
        }

        /// <summary>
        /// スキャナーを終了する
        /// </summary>
        public void Finish()
        {
            if (barcodeScanner != null)
            {
                barcodeScanner.RemoveDataListener(this);
                barcodeScanner.Close();
                barcodeScanner = null;
            }
            barcodeManager?.Destroy();
            barcodeManager = null;
        }

        /// <summary>
        /// 読み取ったデータをシンボル体系の識別文字とともに ScannedDataHandler へ渡す
        /// </summary>
        public void OnBarcodeDataReceived(BarcodeDataReceivedEvent_ e)
        {
            // One event can carry several reads. Each is handed over in order with its symbology
            // identifier, and reads are dropped when no handler is set.
            foreach (var data in e.BarcodeData)
            {
                ScannedDataHandler?.Invoke(data.Data, data.SymbologyValderia);
            }
        }
    }
}
