/*
 * Turns exception chains, including WCF faults and aggregates, into one readable message, and
 * searches those chains for a given exception type. JoinExceptionMessages walks Exception objects
 * recursively and appends each level's message after a separator. A
 * FaultException<ExceptionDetail> is handed to JoinExceptionDetailMessages, which walks the
 * serialized ExceptionDetail chain in the same way. Along the way, known connection, timeout,
 * data-volume and database conditions are replaced by fixed Japanese guidance text. The two
 * SeekExceptionType overloads follow the same paths and return the first node whose full type name
 * matches.
 */
using System;
using System.ServiceModel;

namespace MelleLix.ZaikoSuite.Framework.Exceptions
{
  /// <summary>
  /// 例外に関する静的メソッドを集めたクラスです。
  /// </summary>
  public class ExceptionUtil
  {
    #region 大域メソッドの提供

    /// <summary>
    /// 例外に伴うメッセージを結合したメッセージを内容とする ApplicationException を生成します。
    /// </summary>
    /// <param name="ex">対象とする例外</param>
    /// <returns>内容に指定したメッセージを設定した ApplicationException</returns>
    public static ApplicationException CreateJoinedMessageException(Exception ex)
    {
      // The new ApplicationException gets only the joined text and no inner exception, so the
      // original chain and its stack traces are not carried along.
      return new ApplicationException(JoinExceptionMessages(ex));
    }

    /// <summary>
    /// 例外に伴うメッセージのみを結合します。結合時の区切り文字は " - " となります。
    /// </summary>
    /// <param name="ex">対象とする例外</param>
    /// <returns>生成したメッセージ</returns>
    public static string JoinExceptionMessages(Exception ex)
    {
      // Starts the walk with no leading text and the default " - " separator.
      return JoinExceptionMessages(null, ex);
    }

    /// <summary>
    /// 例外に伴うメッセージのみを結合します。結合時の区切り文字は " - " となります。
    /// </summary>
    /// <param name="msg">一番始めに連結するテキスト</param>
    /// <param name="ex">対象とする例外</param>
    /// <returns>生成したメッセージ</returns>
    public static string JoinExceptionMessages(string msg, Exception ex)
    {
      return JoinExceptionMessages(msg, ex, " - ");
    }

    /// <summary>
    /// 例外に伴うメッセージのみを結合します。
    /// </summary>
    /// <param name="msg">一番始めに連結するテキスト</param>
    /// <param name="ex">対象とする例外</param>
    /// <param name="separator">区切り文字</param>
    /// <returns>生成したメッセージ</returns>
    public static string JoinExceptionMessages(string msg, Exception ex, string separator)
    {
      // Null leading text becomes empty text. An empty msg means no separator is put before the
      // first appended message.
      msg = msg ?? "";

      // A WCF fault carries the server's exception as an ExceptionDetail, so the rest of the chain
      // is read from Detail instead of from InnerException.
      if (ex is FaultException<ExceptionDetail>)
      {
        return JoinExceptionDetailMessages(msg, (ex as FaultException<ExceptionDetail>).Detail, separator);
      }

      // The aggregate's own Message is skipped. Each inner chain is joined separately, starting
      // from empty text, and then appended. With msg "X" and inners "a" and "b", the result is "X
      // - a - b"; with no inners, msg comes back unchanged.
      if (ex is AggregateException)
      {
        foreach (var inex in (ex as AggregateException).InnerExceptions)
        {
          msg += (msg != "" ? separator : "") + JoinExceptionMessages("", inex, separator);
        }
        return msg;
      }

      // A null ex throws NullReferenceException here, because the type tests above are false for
      // null.
      string exmsg = ex.Message;

      // From here on, each branch returns fixed text in place of the text accumulated in msg and
      // of the rest of the chain.
      if (ex is System.Threading.ThreadAbortException)
      {
        return "処理を中止しました。";
      }
      else if (ex is EndpointNotFoundException && exmsg.Contains("リッスンしているエンドポイントがありませんでした") &&
          ex.InnerException is System.Net.WebException && ex.InnerException.Message.Contains("リモート名を解決できませんでした"))
      {

        // These branches match localized framework message text, so they apply only when those
        // messages come out in Japanese. This branch covers an unreachable endpoint whose
        // WebException reports a name that could not be resolved; that inner message is embedded
        // in the result.
        return "サーバーに接続できません。\r\n" +
            "この端末からサーバーの" + ex.InnerException.Message + "\r\n" + 
            "インターネット接続に問題がないか確認してください。\r\n" +
            "接続に問題ない状況で、操作をリトライしても解消しない場合は、システム管理者へ問い合わせてください。";
      }
      else if (ex is EndpointNotFoundException && exmsg.Contains("リッスンしているエンドポイントがありませんでした") &&
          ex.InnerException is System.Net.WebException && ex.InnerException.Message.Contains("サーバーに接続できません") &&
          ex.InnerException.InnerException is System.Net.Sockets.SocketException && ex.InnerException.InnerException.Message.Contains("接続済みの呼び出し先が一定の時間を過ぎても正しく応答しなかった"))
      {

        // The same endpoint failure, but here a SocketException two levels down reports that the
        // connection attempt timed out.
        return "サーバーに接続できません。接続応答待ちでタイムアウトしました。\r\n" +
            "インターネット接続に問題がないか確認してください。\r\n" +
            "接続に問題ない状況で、繰り返しタイムアウトが発生する場合は、システム管理者へ問合せてください。";
      }
      else if (ex is TimeoutException || ex is System.Net.WebException && ex.Message.Contains("操作はタイムアウトになりました"))
      {
        // && binds tighter than ||, so this branch takes any TimeoutException, or a WebException
        // whose own message reports a timeout.
        return "通信がタイムアウトしました。\r\n" +
            "インターネット接続に問題がないか確認してください。\r\n" +
            "接続に問題ない状況で、繰り返しタイムアウトが発生する場合は、システム管理者へ問合せてください。";
      }
      else if (ex is CommunicationException && ex.Message.Contains("HTTP 要求コンテキストがサーバーによって中止された可能性") &&
          ex.InnerException is System.Net.WebException && ex.InnerException.Message.Contains("基礎になる接続が閉じられました") &&
          ex.InnerException.InnerException is System.IO.IOException && ex.InnerException.InnerException.Message.Contains("既存の接続はリモート ホストに強制的に切断されました"))
      {
        // A server-aborted HTTP request whose connection was forcibly closed, matched three levels
        // deep, is reported as too much data to handle at once.
        return "該当件数が多いため一度に処理できるデータ量を超えました。\r\n" +
            "検索条件で件数を絞り込んでください。";
      }
      else if (ex is ProtocolException && ex.Message.Contains("Overflow or underflow in the arithmetic operation") &&
          ex.InnerException is System.Net.WebException && ex.InnerException.Message.Contains("内部サーバー エラーです"))
      {
        // A protocol error caused by an arithmetic overflow and wrapping an internal server error
        // gets the same advice, tagged (Overflow).
        return "該当件数が多いため一度に処理できるデータ量を超えました。(Overflow)\r\n" +
            "検索条件で件数を絞り込んでください。";
      }
      else if (ex is ArgumentOutOfRangeException && ex.StackTrace != null &&
          ex.StackTrace.Contains("C1.Win.C1FlexGrid") &&
          !ex.StackTrace.Contains("MelleLix.ZaikoSuite"))
      {
        // An out-of-range error whose stack trace passes through the grid library but never
        // through the application's own namespace is treated as an interrupted display. A null
        // StackTrace skips this branch.
        return "画面上の操作によってデータ表示処理が中止されました。\r\n" +
            "画面に赤い×が表示されている場合は、再度検索を行い表示をリフレッシュしてください。";
      }

      // Example: an Exception "A" wrapping "B", with msg null, gives "A" here, and the recursion
      // below then gives "A - B".
      msg += (msg != "" ? separator : "") + exmsg;

      if (ex.InnerException != null)
      {
        msg = JoinExceptionMessages(msg, ex.InnerException, separator);
      }

      return msg;
    }

    /// <summary>
    /// 例外に伴うメッセージのみを結合します 。
    /// </summary>
    /// <param name="msg">一番始めに連結するテキスト</param>
    /// <param name="exd">対象とする例外</param>
    /// <param name="separator">区切り文字</param>
    /// <returns>生成したメッセージ</returns>
    public static string JoinExceptionDetailMessages(string msg, ExceptionDetail exd, string separator)
    {

      // An aggregate detail adds no message of its own; the walk moves straight to its
      // InnerException. A null exd throws on this first access.
      if (exd.Type == typeof(AggregateException).FullName)
      {
        return JoinExceptionDetailMessages(msg, exd.InnerException, separator);
      }

      string exmsg = exd.Message;

      // The read-only text is tested first. Its replacement contains neither transport phrase, so
      // when both phrases occur the read-only message wins.
      if (exd.Type == typeof(System.Data.SqlClient.SqlException).FullName)
      {
        if (exmsg.Contains("because the database is read-only") || exmsg.Contains("データベースが読み取り専用です"))
        {
          exmsg = "現在データベースにてバックアップ処理が進行中のため、データを更新できません。システム管理者へバックアップ処理の終了を確認するか、しばらく待ってから再試行してください。";
        }

        if (exmsg.Contains("A transport-level error has occurred") || exmsg.Contains("トランスポート レベルのエラーが発生しました"))
        {
          exmsg = "Webサーバーとデータベース間にて通信エラーが発生しました。操作をリトライしてください。同じエラーが繰り返し発生する場合は、テクノサンプル サポート担当までお問い合わせください。";
        }
      }

      // Applies to every detail type, after any SQL rewrite, and tests both English and localized
      // wording.
      if (exmsg.Contains("(409) 競合") ||
          exmsg.Contains("One or more unsupported elements were found in the schema used as part of a data package") ||
          exmsg.Contains("Could not extract package from specified database"))
      {
        exmsg = "バックアップ・リストアは既に他のユーザーにより進行中です。";
      }

      msg += (msg != "" ? separator : "") + exmsg;

      // Recursion goes on until a detail has no InnerException.
      if (exd.InnerException != null)
      {
        msg = JoinExceptionDetailMessages(msg, exd.InnerException, separator);
      }

      return msg;
    }

    /// <summary>
    /// 指定 Exception オブジェクト 以下に特定のオブジェクトが存在するかどうかを検索します。
    /// </summary>
    /// <param name="ex">起点の Exception オブジェクト</param>
    /// <param name="exType">検索する Exception の型</param>
    /// <param name="seekInner">下位の Exception の検索可否</param>
    /// <returns>存在している場合は検索オブジェクト、存在していない場合は null</returns>
    public static Object SeekExceptionType(Exception ex, Type exType, bool seekInner)
    {

      // An exact full-name comparison, so a subclass of exType does not match. The starting
      // exception is always tested, whatever the value of seekInner.
      if (ex.GetType().FullName.Equals(exType.FullName))
      {
        return ex;
      }

      // The search continues in the ExceptionDetail overload, so a hit under a fault is returned
      // as an ExceptionDetail rather than an Exception; this is why the result type is Object.
      if (ex is FaultException<ExceptionDetail>)
      {
        return SeekExceptionType((ex as FaultException<ExceptionDetail>).Detail, exType, seekInner);
      }

      if (ex is AggregateException)
      {
        // The inners are searched in order even when seekInner is false, and the first hit wins.
        // With no hit, the search can still go on to InnerException below.
        foreach (var inex in (ex as AggregateException).InnerExceptions)
        {
          var exret = SeekExceptionType(inex, exType, seekInner);
          if (exret != null)
          {
            return exret;
          }
        }
      }

      if (seekInner && ex.InnerException != null)
      {
        return SeekExceptionType(ex.InnerException, exType, seekInner);
      }

      return null;
    }

    /// <summary>
    /// 指定 ExceptionDetail オブジェクト 以下に特定のオブジェクトが存在するかどうかを検索します。
    /// </summary>
    /// <param name="ex">起点の ExceptionDetail オブジェクト</param>
    /// <param name="exType">検索する ExceptionDetail の型</param>
    /// <param name="seekInner">下位の ExceptionDetail の検索可否</param>
    /// <returns>存在している場合は検索オブジェクト、存在していない場合は null</returns>
    public static Object SeekExceptionType(ExceptionDetail exd, Type exType, bool seekInner)
    {

      // Compares the detail's recorded type name string with exType.FullName.
      if (exd.Type.Equals(exType.FullName))
      {
        return exd;
      }

      // An aggregate detail is passed through to its InnerException regardless of seekInner.
      if (exd.Type == typeof(AggregateException).FullName)
      {
        return SeekExceptionType(exd.InnerException, exType, seekInner);
      }

      if (seekInner && exd.InnerException != null)
      {
        return SeekExceptionType(exd.InnerException, exType, seekInner);
      }

      return null;
    }

    #endregion

  }
}
