/*
 * Deserializes a JSON string into T through Newtonsoft's JsonConvert.
 */
using Newtonsoft.Json;

namespace Utility.Common
{
    public static class Json
    {
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
