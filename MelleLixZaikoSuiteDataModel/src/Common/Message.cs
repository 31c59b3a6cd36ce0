using System;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    /// <summary>
    /// メッセージ
    /// </summary>
    public static class Message
    {
    }
}
