using Newtonsoft.Json;

namespace DalveRa.Targets.Util
{
    /// <summary>
    /// JSON reading and writing, handed on to Newtonsoft.Json.
    /// </summary>
    public static class SimpleJson
    {
        /// <summary>
        /// Text that does not parse as a T gives the default of T (null for a map).
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        public static string SerializeDynamic(object json)
        {
            return JsonConvert.SerializeObject(json);
        }
    }
}
