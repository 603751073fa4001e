// Replacement of the JsonFx plug-in (JsonFx.Json, and its copy under Pathfinding.Serialization.JsonFx):
// objects to JSON text and back by their public fields and properties, handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace JsonFx.Json
{
    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}

namespace Pathfinding.Serialization.JsonFx
{
    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            return global::JsonFx.Json.JsonWriter.Serialize(value);
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return global::JsonFx.Json.JsonReader.Deserialize<T>(value);
        }
    }
}
