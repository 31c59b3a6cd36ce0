/*
 * A label-printer exception hierarchy. Each specific failure (status query, port opening, output,
 * a required operation, a required reset) derives from LabelPrinterException, so a single catch of
 * the base type handles all of them. Each constructor only passes its message through.
 */
using System;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  public class LabelPrinterException : Exception
  {
    public LabelPrinterException(string message) : base(message)
    {
    }
  }
  public class LabelPrinterGetStatusFailedException : LabelPrinterException
  {
    public LabelPrinterGetStatusFailedException(string message) : base(message)
    { 
    }
  }
  public class LabelPrinterOpenPortFailedException : LabelPrinterException
  {
    public LabelPrinterOpenPortFailedException(string message) : base(message)
    {
    }
  }
  public class LabelPrinterOutputFailedException : LabelPrinterException
  {
    public LabelPrinterOutputFailedException(string message) : base(message)
    {
    }
  }
  public class LabelPrinterMustOperationException : LabelPrinterException
  {
    public LabelPrinterMustOperationException(string message) : base(message)
    {  
    }
  }
  public class LabelPrinterMustResetException : LabelPrinterException
  {
    public LabelPrinterMustResetException(string message) : base(message)
    {
    }
  }
}
