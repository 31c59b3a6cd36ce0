/*
 * An exception holding an integer ErrorCode. The two-argument form stores the message as message +
 * "#" + code, and ToString puts "ErrorCode=n; " before the standard text.
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  /// <summary>
  /// モバイル処理でエラーが発生した時に送出される例外クラスです。
  /// </summary>
  public class MobileResultException : Exception
  {
    public int ErrorCode;

    public MobileResultException(int errorCode)
    {
      this.ErrorCode = errorCode;
    }

    public MobileResultException(int errorCode, string message)
      : base(message + "#" + errorCode)
    {
      this.ErrorCode = errorCode;
    }

    public override string ToString()
    {
      return $"ErrorCode={ErrorCode}; " + base.ToString();
    }
  }
}
