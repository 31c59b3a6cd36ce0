/*
 * An exception type with message constructors only, adding no state of its own.
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  public class InvalidTargetException : Exception
  {
    public InvalidTargetException() : base()
    { }

    public InvalidTargetException(string message)
      : base(message)
    {
    }
  }
}
