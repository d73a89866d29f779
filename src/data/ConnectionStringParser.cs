using System;
using System.Linq;

namespace com.galnotia.sw.client.proxy.dotnet.data
{
    /// <summary>
    /// Reads single values out of a semicolon-separated list of key=value entries, such as
    /// "server=...;other=...".
    /// </summary>
    public static class ConnectionStringParser
    {
        public static string GetValue(string connectionString, string key)
        {
            if ((String.IsNullOrWhiteSpace(connectionString))
                || (String.IsNullOrWhiteSpace(key)))
                throw new ArgumentException("Connection string or key are empty.");

            var properties = connectionString.Split(';');

            // Keys match up to their '=' and are case-sensitive, so a longer key that starts
            // with the key doesn't match.
            var properList = properties.Where(x => x.StartsWith(key + "=", StringComparison.InvariantCulture));

            if ((properList == null)
                || (!properList.Any()))
                throw new ArgumentException(String.Format("Connection string doesn't contain a {0} property.", key));

            // SingleOrDefault throws if the key is given more than once.
            var property = properties.SingleOrDefault(x => x.StartsWith(key + "=", StringComparison.InvariantCulture));
            // Returns only the text between the first and the second '=' of the entry.
            return property.Split('=')[1];
        }
    }
}
