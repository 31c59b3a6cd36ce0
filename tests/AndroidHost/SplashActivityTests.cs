// Android ホストの代役の上で、起動アクティビティからスプラッシュ画面を経てログイン画面のレイアウトが出ることの試験。
using System;
using System.IO;
using Android.App;
using Android.Views;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using Xunit;

namespace ZaikoSuite.Tests.AndroidHostTests
{
    /// <summary>
    /// xUnit runs the test classes that share this collection name one at a time, which these tests
    /// rely on because AndroidHost is used through static members that each test resets and
    /// reconfigures.
    /// </summary>
    [Collection("AndroidHost")]
    public class SplashActivityTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own temporary folder
        /// name; the GUID in "N" format is 32 hex digits with no hyphens.
        /// </summary>
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "zaikosuite-androidhost-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before each test: the host is reset first and only then pointed at this test's own
        /// data folder.
        /// </summary>
        public SplashActivityTests()
        {
            AndroidHost.Reset();
            AndroidHost.DataDirectory = dataDirectory;
        }

        /// <summary>
        /// Runs after each test; the folder is deleted recursively, and only if it exists, since a
        /// test may end before anything is written there.
        /// </summary>
        public void Dispose()
        {
            AndroidHost.Reset();
            if (Directory.Exists(dataDirectory)) Directory.Delete(dataDirectory, true);
        }

        /// <summary>
        /// スプラッシュ画面は戻るキーを受けず、ロゴを出したまま待ってからログイン画面（activity_login）へ進み、
        /// グループ ID の欄から入力を始める。
        /// </summary>
        [Fact]
        public void SplashIgnoresBackKeyThenShowsLoginLayout()
        {
            AndroidHost.Start(typeof(MainActivity));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is SplashActivity, 5000), "splash not shown: " + AndroidHost.CurrentActivity);
            // Kept because CurrentActivity changes once the login screen opens, and the later
            // IsFinishing and IsDestroyed checks must look at this same splash instance.
            var splash = AndroidHost.CurrentActivity;
            Assert.True(AndroidHost.Find<Android.Widget.ImageView>(Resource.Id.logoImageView).IsShown);

            AndroidHost.PressKey(Keycode.Back);
            // The back key must not start finishing the splash, so it is still alive when the
            // login screen is awaited below.
            Assert.False(splash.IsFinishing);

            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LoginActivity, 10000), "login screen not shown: " + AndroidHost.CurrentActivity);
            // The splash is checked only after the login screen is current, so this asserts that
            // it is closed once the login screen has taken over.
            Assert.True(AndroidHost.RunUntil(() => splash.IsDestroyed, 2000), "splash not closed");

            // 何も覚えていなければ、グループ ID の欄から入力を始め、パスワードの欄はまだ出ない
            var groupId = AndroidHost.Find<Android.Widget.EditText>(Resource.Id.GroupIdEdit);
            Assert.True(groupId.IsShown && groupId.IsFocused);
            Assert.False(AndroidHost.Find<Android.Widget.EditText>(Resource.Id.PasswordEdit).IsShown);
            Assert.StartsWith("Ver.", AndroidHost.Find<Android.Widget.TextView>(Resource.Id.VersionLabel).Text);
        }
    }
}
