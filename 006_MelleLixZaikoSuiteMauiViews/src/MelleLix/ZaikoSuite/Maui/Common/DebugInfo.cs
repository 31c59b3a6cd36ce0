/*
 * Holds one constant string giving the host of a network endpoint.
 */
namespace MelleLix.ZaikoSuite.Maui.Common
{
    public class DebugInfo
    {
        public const string ENDPOINT_IP = "192.168.11.41";
    }
}
