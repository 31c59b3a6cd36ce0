/*
 * Tests saving and reloading a LocalSettingBase subclass through a file path, rejection of a type
 * not derived from that base, and the AddOnManager lookup for an unknown name.
 */
using System.IO;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Configuration;
using Xunit;

namespace ZaikoSuite.Tests.Framework
{
    /// <summary>
    /// A minimal settings type with one default value, used to check that saved values reload.
    /// </summary>
    public class SampleSetting : LocalSettingBase
    {
        public string ServerAddress { get; set; } = "";
        public int Timeout { get; set; }
    }

    public class FrameworkTests
    {
        [Fact]
        public void LocalSetting_SaveThenLoadReturnsSavedValues()
        {
            // A new random directory that does not exist yet. Loading from a missing file gives an
            // instance with the declared defaults.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "setting.config");
            var setting = (SampleSetting)LocalSettingBase.Load(typeof(SampleSetting), path);
            Assert.Equal("", setting.ServerAddress);

            setting.ServerAddress = "127.0.0.1:5443";
            setting.Timeout = 30;
            setting.Save();

            var loaded = (SampleSetting)LocalSettingBase.Load(typeof(SampleSetting), path);
            Assert.Equal("127.0.0.1:5443", loaded.ServerAddress);
            Assert.Equal(30, loaded.Timeout);
            // Deletes the directory recursively, which Save must have created.
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void LocalSetting_LoadRefusesTypeNotDerivedFromBase()
        {
            // The type check fails before the null path is ever used.
            Assert.Throws<System.ArgumentException>(() => LocalSettingBase.Load(typeof(string), null));
        }

        [Fact]
        public void AddOnManager_UnknownNameGivesAddOnWithoutPath()
        {
            // An unknown name yields an AddOn carrying that name with a null Path, rather than an
            // exception.
            AddOn addOn = AddOnManager.Instance["存在しないアドオン"];
            Assert.Equal("存在しないアドオン", addOn.Name);
            Assert.Null(addOn.Path);
        }
    }
}
