/*
 * An exception that carries an integer ErrorCode. The two-argument form appends "#" and the code,
 * so code 3 with "NG" gives Message "NG#3", and ToString prefixes "ErrorCode=3; ".
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  /// <summary>
  /// 棚卸または検品の処理で、追加ターゲットがあることを示す例外クラスです。
  /// </summary>
  public class InspectionException : Exception
  {
    public int ErrorCode;
    public InspectionException(int errorCode)
    {
      this.ErrorCode = errorCode;
    }
    public InspectionException(int errorCode, string message)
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
