/*
 * Exception raised for failed authentication; the parameterless form uses a fixed message, and the
 * others pass their message and inner exception on to Exception.
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
    public class AuthorizationException : Exception
    {
        public AuthorizationException() : base("認証に失敗しました")
        {
        }
        public AuthorizationException(string message) : base(message)
        {
        }
        public AuthorizationException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
