/*
 * RestApiException records the URL and the original type name of a REST API failure. RestApiError
 * mirrors an exception tree as plain property objects so that ToException can rebuild it.
 * Conversion keeps the message, type name and URL of each node, and an aggregate becomes several
 * inner errors. Rebuilding makes each node a RestApiException again, or an AggregateException
 * where a node has more than one inner error.
 */
using System;
using System.Linq;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  public class RestApiException : Exception
  {
    public RestApiException(string url, Exception inner) : 
      this(url, "APIエラー", inner)
    { }

    public RestApiException(string url, string message, Exception inner) :
      this(url, message, "", inner)
    { }


    public RestApiException(string url, string message, string originalTypeName, Exception inner) : 
      base(message, inner)
    {
      this.Url = url;
      this.OriginalTypeName = originalTypeName;
    }

    public string Url { get; set; }
    public string OriginalTypeName { get; set; }
  }
  public class RestApiError
  {
    public RestApiError() { }

    public RestApiError(RestApiException ex)
    {
      this.Message = ex.Message;
      this.Url = ex.Url;
      this.ExceptionTypeName = typeof(RestApiException).Name;
      // Only the inner errors come from the recursive walk; the top node's type name is fixed to
      // RestApiException.
      this.InnerErrors = createFromException(ex).InnerErrors;
    }

    private static RestApiError createFromException(Exception ex)
    {
      var err = new RestApiError()
      {
        Message = ex.Message,
        ExceptionTypeName = ex.GetType().Name, 
      };

      if(ex is RestApiException){
        err.Url = (ex as RestApiException).Url;
      }
      else if (ex is AggregateException)
      {
        err.InnerErrors = (ex as AggregateException).InnerExceptions
          .Select(iex => RestApiError.createFromException(iex))
          .ToArray();
      }

      // For an aggregate the full list of inner exceptions is kept; otherwise InnerException
      // becomes the single inner error.
      if (ex.InnerException != null && !(ex is AggregateException))
      {
        err.InnerErrors = new []{ createFromException(ex.InnerException)};
      }

      return err;
    }

    public RestApiException ToException()
    {
      var inner = this.toException();
      // The rebuilt node is used only for its InnerException; the top level is recreated from this
      // object's Url and Message.
      return new RestApiException(this.Url, this.Message, inner.InnerException);
    }
    private Exception toException()
    {
      // Several inner errors are rebuilt as an AggregateException. A single inner error becomes
      // the inner exception of a RestApiException, whose OriginalTypeName holds the recorded type
      // name.
      if (InnerErrors != null && InnerErrors.Length > 1)
      {
        var e = InnerErrors.Select<RestApiError, Exception>(ier => ier.toException());
        return new AggregateException(this.Message, e);
      }

      var inex = (this.InnerErrors != null) ? this.InnerErrors[0].toException() : null;

      return new RestApiException(this.Url, this.Message, this.ExceptionTypeName, inex);
    }

    public string Url { get; set; }
    public string Message { get; set; }
    public string ExceptionTypeName { get; set; }
    public RestApiError[] InnerErrors { get; set; }
  }

}
