/*
 * Plays the app's beep sounds and supplies device details and a shared image loader on Android.
 * The constructor loads each beep resource into one SoundPool and keeps the returned sound IDs.
 * Each Beep method maps a meaning to a BeepType, and PlayBeep maps that type to a stored ID.
 * Instance lazily creates one shared DeviceService. The Picasso loader lives in a separate static
 * field that ImageInstance builds on first use and ClearImageInstance drops, so the next call
 * rebuilds it.
 */
using System.Net;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using Square.OkHttp3;
using Square.Picasso;
using ZaikoSuite.Xamarin.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Services
{
    public class DeviceService : IDeviceService
    {
        /// <summary>
        /// Sized for a single stream, so a beep started while another is still playing competes for
        /// that one stream by the priority passed to Play in PlayBeep.
        /// </summary>
        private SoundPool mSoundPool;
        /// <summary>
        /// Sound IDs returned by Load in the constructor; PlayBeep hands them back to the pool to
        /// choose what to play.
        /// </summary>
        private int mSoundId_ShortBeep1 = 0;
        private int mSoundId_ShortBeep2 = 0;
        private int mSoundId_ShortBeep3 = 0;
        private int mSoundId_LongBeep1 = 0;
        private int mSoundId_LongBeep3 = 0;
        private int mSoundId_ErrorShortBeep1 = 0;
        private int mSoundId_ErrorLongBeep1 = 0;
        private int mSoundId_ErrorLongBeep3 = 0;
        private int mSoundId_Mute = 0;

        // シングルトンインスタンス
        private static DeviceService instance;

        public static DeviceService Instance
        {
            get
            {
                // Created on first access only. The constructor is public, so calling new
                // DeviceService() elsewhere builds a separate pool with its own loads.
                if (instance == null)
                {
                    instance = new DeviceService();
                }
                return instance;
            }
        }

        /// <summary>
        /// サウンドプールの初期化
        /// </summary>
        public DeviceService()
        {
            // サウンドプールを作成
            mSoundPool = new SoundPool(1, Stream.Music, 0);
            // メディアボリューム
            mSoundId_Mute = mSoundPool.Load(Application.Context, Resource.Raw.beep_Mute, 0);
            // ショート1ビープ
            mSoundId_ErrorShortBeep1 = mSoundPool.Load(Application.Context, Resource.Raw.beep_3_warning, 0);
            // ショート1ビープ
            mSoundId_ShortBeep1 = mSoundPool.Load(Application.Context, Resource.Raw.beep_7_short_one_p, 0);
            // ショート2ビープ
            mSoundId_ShortBeep2 = mSoundPool.Load(Application.Context, Resource.Raw.beep_8_short_two_p, 0);
            // ショート3ビープ
            mSoundId_ShortBeep3 = mSoundPool.Load(Application.Context, Resource.Raw.beep_9_short_three_p, 0);
            // ロング1ビープ
            mSoundId_LongBeep1 = mSoundPool.Load(Application.Context, Resource.Raw.beep_5_long_one_p, 0);
            // ロング3ビープ
            mSoundId_LongBeep3 = mSoundPool.Load(Application.Context, Resource.Raw.beep_6_long_three_p, 0);
            // ロング1ビープ
            mSoundId_ErrorLongBeep1 = mSoundPool.Load(Application.Context, Resource.Raw.beep_1_error, 0);
            // ロング3ビープ
            mSoundId_ErrorLongBeep3 = mSoundPool.Load(Application.Context, Resource.Raw.beep_2_error_long, 0);
        }

        /// <summary>
        /// ビープ(準備)
        /// </summary>
        public void BeepReady()
        {
            // Played at priority 0, while every other beep type uses priority 1.
            PlayBeep(CommonInfo.BeepType.Mute);
        }

        /// <summary>
        /// ビープ(登録)
        /// </summary>
        public void BeepRegist()
        {
            PlayBeep(CommonInfo.BeepType.LongBeep1);
        }

        /// <summary>
        /// ビープ(OK)
        /// </summary>
        public void BeepOK()
        {
            PlayBeep(CommonInfo.BeepType.ShortBeep1);
        }

        /// <summary>
        /// ビープ(検品明細スキャン完了)
        /// </summary>
        public void BeepLineEntry()
        {
            PlayBeep(CommonInfo.BeepType.ShortBeep2);
        }

        /// <summary>
        /// ビープ(完了)
        /// </summary>
        public void BeepComplete()
        {
            PlayBeep(CommonInfo.BeepType.ShortBeep3);
        }

        /// <summary>
        /// ビープ(NG)
        /// </summary>
        public void BeepNG()
        {
            PlayBeep(CommonInfo.BeepType.ErrorShortBeep1);
        }

        /// <summary>
        /// ビープ(NG長音)
        /// </summary>
        public void BeepNGLong()
        {
            PlayBeep(CommonInfo.BeepType.ErrorLongBeep1);
        }

        /// <summary>
        /// ビープ(検品明細に登録されていないバーコードをスキャンしたときの音)
        /// </summary>
        public void BeepInspectionError()
        {
            PlayBeep(CommonInfo.BeepType.ErrorLongBeep3);
        }

        /// <summary>
        /// ビープ再生
        /// </summary>
        /// <param name="type"></param>
        public void PlayBeep(CommonInfo.BeepType type)
        {
            // Each case plays at full left and right volume, loop 0 so the sound plays once, and
            // normal rate 1.0. Any BeepType without a case here plays nothing. Load in the
            // constructor is asynchronous, so a beep requested before its sound has finished
            // loading can be silent.
            switch (type)
            {
                case CommonInfo.BeepType.Mute:
                  mSoundPool.Play(mSoundId_Mute, 1.0f, 1.0f, 0, 0, 1.0f);
                  break;
                case CommonInfo.BeepType.ShortBeep1:
                    mSoundPool.Play(mSoundId_ShortBeep1, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.ShortBeep2:
                    mSoundPool.Play(mSoundId_ShortBeep2, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.ShortBeep3:
                    mSoundPool.Play(mSoundId_ShortBeep3, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.LongBeep1:
                    mSoundPool.Play(mSoundId_LongBeep1, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.ErrorShortBeep1:
                    mSoundPool.Play(mSoundId_ErrorShortBeep1, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.ErrorLongBeep1:
                    mSoundPool.Play(mSoundId_ErrorLongBeep1, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
                case CommonInfo.BeepType.ErrorLongBeep3:
                    mSoundPool.Play(mSoundId_ErrorLongBeep3, 1.0f, 1.0f, 1, 0, 1.0f);
                    break;
            }
        }

        /// <summary>
        /// デバイスの機種名
        /// </summary>
        /// <returns></returns>
        public string GetDeviceModelName()
        {
            return Build.Model;
        }

        /// <summary>
        /// アサンブリが取得
        /// </summary>
        /// <returns></returns>
        public Assembly GetAssembly()
        {
            // Returns the assembly that contains this class, whichever assembly the caller is in.
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// ディスプレイサイズを取得
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public Point GetRealDisplaySize(Android.App.Activity activity)
        {
            // GetRealSize fills the point with the full display size in pixels, without
            // subtracting window decorations such as system bars.
            Display display = activity.WindowManager.DefaultDisplay;
            Point p = new Point(0, 0);
            display.GetRealSize(p);

            return p;
        }

        /// <summary>
        /// 画像インスタンスをクリア
        /// </summary>
        public void ClearImageInstance()
        {
            // picassoInstance is static, so clearing it through any DeviceService affects every
            // later caller of ImageInstance.
            picassoInstance?.Dispose();
            picassoInstance = null;
        }

        private static Picasso picassoInstance;

        /// <summary>
        /// 画像インスタンスを取得
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Picasso ImageInstance(Context context)
        {
            // Whether a proxy authenticator is attached is decided only when the loader is built.
            // If the proxy credential is set or removed later, ClearImageInstance must be called
            // before the change applies here.
            if (picassoInstance == null)
            {
                OkHttpClient client = null;
                if (ZSAPIAccess.WebProxyCredential != null)
                {
                    // OkHttp calls this authenticator when the proxy asks for authentication. The
                    // lambda then repeats the same request with a Basic Proxy-Authorization header
                    // built from the user name and password current at that moment.
                    client = new OkHttpClient.Builder()
                            .ProxyAuthenticator((route, response) =>
                            {
                                string credential = Credentials.Basic(ZSAPIAccess.WebProxyCredential.UserName, ZSAPIAccess.WebProxyCredential.Password);
                                return response.Request().NewBuilder()
                                    .Header("Proxy-Authorization", credential)
                                    .Build();
                            })
                            .Build();
                }
                else
                {
                    client = new OkHttpClient.Builder()
                            .Build();
                }

                // The context is used only on the first call; later calls return the cached loader
                // whatever context they pass.
                picassoInstance = new Picasso.Builder(context)
                    .Downloader(new OkHttp3Downloader(client))
                    .Build();
            }

            return picassoInstance;
        }
    }
}
