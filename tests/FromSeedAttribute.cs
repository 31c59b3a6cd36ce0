// 試験の前に、サーバーの代役のデータを種データ(ZaikoSuiteServerData.json)に戻す。
// 仕事の試験は伝票や在庫を変えるので、どの順で走っても同じデータから始まるようにする。
using System.Reflection;
using MelleLix.ZaikoSuite.Server;
using Xunit.Sdk;

namespace ZaikoSuite.Tests
{
    /// <summary>
    /// xUnit calls Before ahead of each test in any class or method carrying this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class FromSeedAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest)
        {
            // Does nothing while the server has no data loaded.
            if (ZaikoSuiteServer.Data == null) return;
            var seed = ServerData.Load(Path.Combine(AppContext.BaseDirectory, ZaikoSuiteServer.DATA_FILE));
            // Copies each writable property from a fresh load into the existing Data object rather
            // than replacing that object, so references to ZaikoSuiteServer.Data stay valid.
            foreach (var property in typeof(ServerData).GetProperties().Where(p => p.CanWrite))
                property.SetValue(ZaikoSuiteServer.Data, property.GetValue(seed));
            // Staged slips are cleared too, so none carry over from an earlier test.
            ZaikoSuiteServer.Data.StagedSlips.Clear();
        }
    }
}
