// Stand-in for JsonFx's JsonReader: JSON text to objects (public fields), by Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace JsonFx.Json
{
    public class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        public static object Deserialize(string value, int start, Type type)
        {
            return JsonConvert.DeserializeObject(value.Substring(start), type);
        }
    }
}
