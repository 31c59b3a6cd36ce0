// Android の実行環境が持つ文字コード（Shift_JIS など）の代役。.NET では CodePagesEncodingProvider を登録すると使える。
using System.Runtime.CompilerServices;
using System.Text;

namespace Android.Runtime
{
    internal static class Encodings
    {
        [ModuleInitializer]
        internal static void Register()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
    }
}
