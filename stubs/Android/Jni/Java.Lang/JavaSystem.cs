// Java の java.lang.System（Xamarin の Java.Lang.JavaSystem: システムプロパティ）の代役。
// http.proxyHost / http.proxyPort は、この機械の HTTP_PROXY（http_proxy）環境変数から取る。
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public sealed partial class JavaSystem : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> properties = Load();

        private static Dictionary<string, string> Load()
        {
            var result = new Dictionary<string, string>
            {
                ["line.separator"] = "\n",
                ["file.separator"] = "/",
                ["os.name"] = "Linux",
            };
            string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
            if (!string.IsNullOrWhiteSpace(proxy) && Uri.TryCreate(proxy.Contains("://") ? proxy : "http://" + proxy, UriKind.Absolute, out var uri))
            {
                result["http.proxyHost"] = uri.Host;
                result["http.proxyPort"] = uri.Port.ToString();
            }
            return result;
        }

        public static string GetProperty(string name)
        {
            // A null name throws ArgumentNullException and an empty name gives null here, where
            // Java throws NullPointerException or IllegalArgumentException.
            lock (properties) return properties.TryGetValue(name, out var v) ? v : null;
        }

        public static string GetProperty(string name, string defaultValue) => GetProperty(name) ?? defaultValue;

        public static string SetProperty(string name, string value)
        {
            lock (properties)
            {
                properties.TryGetValue(name, out var old);
                // A null value is stored here, where Java throws NullPointerException.
                properties[name] = value;
                return old;
            }
        }

        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
