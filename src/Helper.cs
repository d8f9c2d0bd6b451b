/*
 * Finds, at any nesting depth, the first property with a given name whose value is a JSON object.
 */
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CymeLio
{
    public class Helper
    {
        public static JObject GetConfigValue(JObject config, string name)
        {
            JProperty entry = config.Descendants().OfType<JProperty>().FirstOrDefault(p => p.Name == name && p.Value is JObject);
            // Returns null when nothing matches.
            return entry == null ? null : (JObject)entry.Value;
        }
    }
}
