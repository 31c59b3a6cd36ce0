using System.Reflection;
using Android.Graphics;

namespace ZaikoSuite.Xamarin.Services
{
    /// <summary>
    /// 端末機能(効果音・機種情報・画面サイズ・画像読込み)のサービス
    /// 実装は MelleLix.ZaikoSuite.Xamarin.Droid.Services.DeviceService
    /// </summary>
    public interface IDeviceService
    {
        /// <summary>ビープ(準備)</summary>
        void BeepReady();

        /// <summary>ビープ(登録)</summary>
        void BeepRegist();

        /// <summary>ビープ(OK)</summary>
        void BeepOK();

        /// <summary>ビープ(検品明細スキャン完了)</summary>
        void BeepLineEntry();

        /// <summary>ビープ(完了)</summary>
        void BeepComplete();

        /// <summary>ビープ(NG)</summary>
        void BeepNG();

        /// <summary>ビープ(NG長音)</summary>
        void BeepNGLong();

        /// <summary>ビープ(検品明細に登録されていないバーコードをスキャンしたとき)</summary>
        void BeepInspectionError();

        /// <summary>デバイスの機種名</summary>
        string GetDeviceModelName();

        /// <summary>アプリのアセンブリ</summary>
        Assembly GetAssembly();

        /// <summary>ディスプレイの実サイズ</summary>
        Point GetRealDisplaySize(Android.App.Activity activity);

        /// <summary>画像インスタンスをクリア</summary>
        void ClearImageInstance();
    }
}
