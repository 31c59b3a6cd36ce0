/*
 * Declares a log callback delegate with a string category, plus category names.
 */
namespace MelleLix.ZaikoSuite.Framework.Logging
{
    public delegate void TraceLogEvent(string log, string category);

    public enum TraceLogCategory
    {
        Application, Database, Print, Debug, HandyTerminal,
    }
}
