/*
 * Exception for a blocked communication: the parameterless form supplies a fixed Japanese message,
 * and the other forms pass a message and an inner exception to Exception.
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
    /// <summary>
    /// 通信が遮断された（IPアドレス制限など）ことを表す例外
    /// </summary>
    public class CommunicationFilteredException : Exception
    {
        public CommunicationFilteredException() : base("通信が制限されています")
        {
        }
        public CommunicationFilteredException(string message) : base(message)
        {
        }
        public CommunicationFilteredException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
