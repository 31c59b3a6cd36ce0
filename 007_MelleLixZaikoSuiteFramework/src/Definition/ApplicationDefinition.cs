/*
 * Holds application-wide constants: the display name, startup mode, version strings, customization
 * labels, the single-instance mutex name and the file names of the program's own and external
 * assemblies. It also holds a version formatter and the edition model. ApplicationEdition turns a
 * product name into an edition type through GetEdition, and IsEnabled then answers whether a
 * function is available for that type. FullName and ShortName map the type to display text. The
 * static Edition field is one shared, mutable instance, while the static GetEdition and IsEnabled
 * overloads build a new instance on each call.
 */
using System;
using Microsoft.Win32;

namespace MelleLix.ZaikoSuite.Framework.Definition
{
  /// <summary>
  /// アプリケーションの設定を集めたクラスです。
  /// </summary>
  public class ApplicationDefinition
  {
    #region 定数宣言の提供

    /// <summary>
    /// アプリケーション名
    /// </summary>
    public const String APP_NAME = "在庫スイートクラウド";

    /// <summary>
    /// アプリケーションのスタートアップ モード
    /// </summary>
    public const ApplicationStartupMode APP_MODE = ApplicationStartupMode.Normal;

    /// <summary>
    /// アプリケーションのバージョン番号 (x.xx)
    /// </summary>
    public const String VERSION_NO = "3.70";

    /// <summary>
    /// アプリケーションのビルドのリビジョン番号 (x.x)
    /// </summary>
    public const String BUILD_REVISION_NO = "0.0";

    /// <summary>
    /// カスタマイズ先のバージョン番号
    /// </summary>
    public const String CUSTOM_VER_NO = "";

    /// <summary>
    /// カスタマイズ先名
    /// </summary>
    public const String CUSTOM_NAME = "";

    /// <summary>
    /// カスタマイズ先名（略称）
    /// </summary>
    public const String CUSTOM_NAME_SHORT = "";

    /// <summary>
    /// カスタマイズ先区分
    /// </summary>
    public const String CUSTOM_VER = "  Ver.";

    /// <summary>
    /// アプリケーションの二重起動を監視するための ミューテックス名 
    /// </summary>
    public const String APP_MUTEX_NAME = "4d704b20-acde-4bd4-9f73-7478f477946f";
    /// <summary>
    /// カスタマイズあり/なしを判定する
    /// </summary>
    public static Boolean IsCustom
    {
      get
      {
        // True only when CUSTOM_NAME is non-empty; the other customization constants play no part
        // in the test.
        return (CUSTOM_NAME != "");
      }
    }

    /// <summary>
    /// File names of the program's own assemblies, with extension and letter case exactly as
    /// written.
    /// </summary>
    public const string ASSEMBLY_NAME_WCF_SERVISE = "ZSWCFService.dll";
    public const string ASSEMBLY_NAME_WORKER_ROLE = "ZSWorkerRole.dll";
    public const string ASSEMBLY_NAME_BUSINESS_LOGIC = "ZSBusinessLogic.dll";
    public const string ASSEMBLY_NAME_DATA_ACCESS = "ZSDataAccess.dll";
    public const string ASSEMBLY_NAME_DATA_MODEL = "ZSDataModel.dll";
    public const string ASSEMBLY_NAME_FRAMEWORK = "zsframework.dll";
    public const string ASSEMBLY_NAME_REPORT = "ZSReport.dll";
    public const string ASSEMBLY_NAME_STORAGE_ACCESS = "ZSStorageAccess.dll";
    public const string ASSEMBLY_NAME_CLIENT = "zaikos.exe";

    /// <summary>
    /// File names of the external grid, tooltip, chart, zip and reporting assemblies, with
    /// extension included.
    /// </summary>
    public const string ASSEMBLY_NAME_EXT_C1_FLEX_GRID = "C1.Win.C1FlexGrid.4.dll";
    public const string ASSEMBLY_NAME_EXT_C1_SUPER_TOOLTIP = "C1.Win.C1SuperTooltip.4.dll";
    public const string ASSEMBLY_NAME_EXT_C1_CHART = "C1.Win.C1Chart.4.dll";
    public const string ASSEMBLY_NAME_EXT_C1_ZIP  = "C1.C1Zip.4.dll";
    public const string ASSEMBLY_NAME_EXT_ACTIVE_REPORTS = "ActiveReports3.dll";
    public const string ASSEMBLY_NAME_EXT_ACTIVE_REPORTS_VIEWER = "ActiveReports.Viewer3.dll";

    #endregion

    #region 大域メソッドの提供

    /// <summary>
    /// The false argument makes any use of this field a compiler warning rather than an error. It
    /// is one static instance, and any caller can overwrite its Type through IdentifyEditionType,
    /// so all users see that change. GetEdition and the static IsEnabled avoid this shared state by
    /// working on a new instance.
    /// </summary>
    [Obsolete("サーバー処理での使用禁止(スレッドセーフでないため)。エディションの取得は ApplicationEdition.GetEdition、判定は ApplicationEdition.IsEnabled を使用すること。", false)]
    public static ApplicationEdition Edition = new ApplicationEdition();

    /// <summary>
    /// バージョン番号を バージョン文字列へ変換＆書式化します。
    /// </summary>
    /// <param name="ver">System.Version オブジェクト</param>
    /// <param name="withBuildAndRevision">Build と Revision を出力（省略時は出力する）</param>
    /// <returns>変換後の文字列</returns>
    public static string VersionFormat(Version ver, bool withBuildAndRevision = true)
    {
      string version;
      if (withBuildAndRevision)
      {
        // アセンブリのバージョンを取得
        version = String.Format(
            "{0}.{1:00}.{2}.{3}",
            ver.Major,
            ver.Minor,
            ver.Build,
            ver.Revision
            );
      }
      else
      {
        // アセンブリのバージョンを取得
        version = String.Format(
            "{0}.{1:00}",
            ver.Major,
            ver.Minor
            );
      }
      return version;
    }

    #endregion
  }

  /// <summary>
  /// 製品エディション
  /// </summary>
  public class ApplicationEdition
  {
    /// <summary>
    /// Set by the second constructor or by IdentifyEditionType; the parameterless constructor
    /// leaves it at the enum's default value.
    /// </summary>
    public ApplicationEditionType Type;

    public ApplicationEdition() { }
    public ApplicationEdition(ApplicationEditionType type) {
      this.Type = type;
    }

    /// <summary>
    /// 製品名からインスタンスのエディションを特定します。
    /// </summary>
    /// <param name="productName"></param>
    public void IdentifyEditionType(string productName)
    {
      // Overwrites Type in place. If GetEdition throws for an unrecognized name, Type keeps its
      // previous value.
      this.Type = ApplicationEdition.GetEdition(productName).Type;
    }

    /// <summary>
    /// 製品名からエディション オブジェクトを取得します。
    /// </summary>
    /// <param name="productName"></param>
    /// <returns></returns>
    public static ApplicationEdition GetEdition(string productName)
    {
      // Upper-casing makes the match case-insensitive for Latin letters, so "Zaiko Pro" becomes
      // "ZAIKO PRO" and contains "PRO"; 棚卸 is unaffected. A null productName throws here.
      productName = productName.ToUpper();

      ApplicationEditionType type;
      // Enum ToString gives the member name, so each test is a substring match on "PRO", "LITE" or
      // "棚卸". The order sets precedence: a name containing both "PRO" and "LITE" resolves to PRO.
      if (productName.Contains(ApplicationEditionType.PRO.ToString()))
      {
        type = ApplicationEditionType.PRO;
      }
      else if (productName.Contains(ApplicationEditionType.LITE.ToString()))
      {
        type = ApplicationEditionType.LITE;
      }
      else if (productName.Contains(ApplicationEditionType.棚卸.ToString()))
      {
        type = ApplicationEditionType.棚卸;
      }
      else
      {
        // A name matching none of the three editions is rejected rather than mapped to None.
        throw new Exception("製品のエディションを識別できません。");
      }
      return new ApplicationEdition(type);
    }

    /// <summary>
    /// Parses productName with GetEdition on every call, so an unrecognized name throws before the
    /// function is checked; no shared instance is touched.
    /// </summary>
    public static bool IsEnabled(ApplicationFunctionEnum function, string productName)
    {
      return ApplicationEdition.GetEdition(productName).IsEnabled(function);
    }

    /// <summary>
    /// 指定機能が利用可能かどうか判定します。
    /// </summary>
    /// <param name="function"></param>
    /// <returns></returns>
    public bool IsEnabled(ApplicationFunctionEnum function)
    {
      // Inspection, SalesCoordination and PeriodicalInventory depend on PRO, and
      // LimitForInventoryEd depends on 棚卸. The other listed functions give the same fixed answer
      // for every Type, None included.
      switch (function)
      {
        case ApplicationFunctionEnum.Inspection:
          return (this.Type == ApplicationEditionType.PRO);

        case ApplicationFunctionEnum.MultiWarehouse:
          return true;

        case ApplicationFunctionEnum.WarehousingID:
          return false;

        case ApplicationFunctionEnum.HTSupport:
          return true;

        case ApplicationFunctionEnum.ClickOnce:
          return true;

        case ApplicationFunctionEnum.Receive_Pay:
          return false;

        case ApplicationFunctionEnum.SalesCoordination:
          return (this.Type == ApplicationEditionType.PRO);

        case ApplicationFunctionEnum.LimitForInventoryEd:
          return (this.Type == ApplicationEditionType.棚卸);

        case ApplicationFunctionEnum.PeriodicalInventory:
          return (this.Type == ApplicationEditionType.PRO);
      }
      // Reached by any function value that has no case above, so a new enum member needs its own
      // case here or callers get this exception.
      throw new Exception("未定義の機能です。");
    }

    /// <summary>
    /// エディション名を取得します（フルネーム）。
    /// </summary>
    public String FullName
    {
      get
      {
        // None maps to an empty string. A Type value outside the four named members falls through
        // to the exception below.
        switch (this.Type)
        {
          case ApplicationEditionType.None:
            return "";

          case ApplicationEditionType.LITE:
            return "Lite";

          case ApplicationEditionType.PRO:
            return "Pro";

          case ApplicationEditionType.棚卸:
            return "棚卸";
        }
        throw new Exception("未定義のエディションです。");
      }
    }

    /// <summary>
    /// エディション名を取得します（ショート）
    /// </summary>
    public String ShortName
    {
      get
      {
        // Gives the same string as FullName for each edition, but the two switches are
        // independent: an edit to one must be copied by hand if they are to stay equal.
        switch (this.Type)
        {
          case ApplicationEditionType.None:
            return "";

          case ApplicationEditionType.LITE:
            return "Lite";

          case ApplicationEditionType.PRO:
            return "Pro";

          case ApplicationEditionType.棚卸:
            return "棚卸";
        }
        throw new Exception("未定義のエディションです。");
      }
    }

  }
}
