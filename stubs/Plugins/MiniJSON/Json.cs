// Replacement of the MiniJSON plug-in: JSON text to and from plain objects, handed on to Newtonsoft.Json.
// Objects read as Dictionary<string, object>, arrays as List<object>, whole numbers as long, other
// numbers as double. Written: any IDictionary as an object, any IList as an array, other values that
// are not strings, bools or numbers as the string of their ToString() (an enum by its name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using Newtonsoft.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Null for null or malformed text.</summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    if (!reader.Read())
                    {
                        return null;
                    }
                    object value = ReadValue(reader);
                    // Text after the first value gives null here. MiniJSON's own parser reads the
                    // first value and ignores whatever follows it.
                    return reader.Read() ? null : value;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var dict = new Dictionary<string, object>();
                    while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
                    {
                        string key = (string)reader.Value;
                        reader.Read();
                        dict[key] = ReadValue(reader);
                    }
                    return dict;
                case JsonToken.StartArray:
                    var list = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    {
                        list.Add(ReadValue(reader));
                    }
                    return list;
                case JsonToken.Integer:
                    // An integer too large for long becomes a double here. MiniJSON's own parser
                    // gives 0 for it, because its Int64.TryParse fails.
                    return reader.Value is long ? reader.Value : (double)(BigInteger)reader.Value;
                case JsonToken.Float:
                case JsonToken.String:
                case JsonToken.Boolean:
                    return reader.Value;
                case JsonToken.Null:
                    return null;
                default:
                    throw new JsonReaderException("Unexpected token " + reader.TokenType);
            }
        }

        public static string Serialize(object obj)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = new JsonTextWriter(text))
            {
                WriteValue(writer, obj);
            }
            return text.ToString();
        }

        private static void WriteValue(JsonTextWriter writer, object value)
        {
            var dict = value as IDictionary;
            var list = value as IList;
            if (value == null)
            {
                writer.WriteNull();
            }
            else if (value is string || value is bool)
            {
                writer.WriteValue(value);
            }
            else if (dict != null)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in dict)
                {
                    writer.WritePropertyName(entry.Key.ToString());
                    WriteValue(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (list != null)
            {
                writer.WriteStartArray();
                foreach (object item in list)
                {
                    WriteValue(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (value is char)
            {
                writer.WriteValue(value.ToString());
            }
            else if (value is float || value is double || value is decimal || value is int || value is uint || value is long
                     || value is ulong || value is short || value is ushort || value is byte || value is sbyte)
            {
                writer.WriteValue(value);
            }
            else
            {
                writer.WriteValue(value.ToString());
            }
        }
    }
}
