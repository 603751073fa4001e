// Replacement of the uFrame framework: its JSON nodes (uFrame.Json), with which the game's data
// classes write and read themselves; handed on to Newtonsoft.Json.
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace uFrame.Json
{
    /// <summary>
    /// A JSON value. Reading a key that is not there gives a node that equals null and reads as
    /// false, 0 and null.
    /// </summary>
    public abstract class JSONNode
    {
        internal abstract JToken Token { get; }

        public JSONNode this[string key]
        {
            get
            {
                var obj = Token as JObject;
                JToken value;
                if (obj != null && obj.TryGetValue(key, out value))
                {
                    return Wrap(value);
                }
                return Missing.Node;
            }
        }

        public bool AsBool
        {
            get
            {
                var value = Token as JValue;
                if (value == null || value.Value == null)
                {
                    return false;
                }
                if (value.Value is bool)
                {
                    return (bool)value.Value;
                }
                bool parsed;
                return bool.TryParse(Convert.ToString(value.Value, CultureInfo.InvariantCulture), out parsed) && parsed;
            }
        }

        public int AsInt
        {
            get
            {
                var value = Token as JValue;
                if (value == null || value.Value == null)
                {
                    return 0;
                }
                try
                {
                    return Convert.ToInt32(value.Value, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    return 0;
                }
            }
        }

        public string AsString
        {
            get
            {
                var value = Token as JValue;
                return value == null || value.Value == null ? null : Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A vector is written as an object with x, y and z.
        /// </summary>
        public Vector3 AsVector3
        {
            get
            {
                var obj = Token as JObject;
                if (obj == null)
                {
                    return Vector3.zero;
                }
                return new Vector3(obj.Value<float?>("x") ?? 0, obj.Value<float?>("y") ?? 0, obj.Value<float?>("z") ?? 0);
            }
        }

        public override string ToString()
        {
            return Token.ToString(Formatting.None);
        }

        public static bool operator ==(JSONNode node, object other)
        {
            var nodeMissing = (object)node == null || node is Missing;
            if (other == null)
            {
                return nodeMissing;
            }
            return ReferenceEquals(node, other);
        }

        public static bool operator !=(JSONNode node, object other)
        {
            return !(node == other);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal static JSONNode Wrap(JToken token)
        {
            return token is JObject ? (JSONNode)new JSONClass((JObject)token) : new JSONData(token);
        }

        private sealed class Missing : JSONNode
        {
            public static readonly Missing Node = new Missing();

            internal override JToken Token
            {
                get { return JValue.CreateNull(); }
            }
        }
    }

    public class JSONData : JSONNode
    {
        private readonly JToken _token;

        internal JSONData(JToken token)
        {
            _token = token;
        }

        public JSONData(bool value) : this(new JValue(value))
        {
        }

        public JSONData(int value) : this(new JValue(value))
        {
        }

        public JSONData(string value) : this(new JValue(value))
        {
        }

        public JSONData(Vector3 value) : this(new JObject { { "x", value.x }, { "y", value.y }, { "z", value.z } })
        {
        }

        internal override JToken Token
        {
            get { return _token; }
        }
    }

    public class JSONClass : JSONNode
    {
        private readonly JObject _object;

        public JSONClass() : this(new JObject())
        {
        }

        internal JSONClass(JObject obj)
        {
            _object = obj;
        }

        internal override JToken Token
        {
            get { return _object; }
        }

        /// <summary>
        /// Sets the key to the node; a key added again takes the later node.
        /// </summary>
        public void Add(string key, JSONNode node)
        {
            _object[key] = node.Token.DeepClone();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            return JSONNode.Wrap(JToken.Parse(text));
        }
    }
}
