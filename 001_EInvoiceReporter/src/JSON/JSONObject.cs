/*
 * A JSON object node that keeps its members in a dictionary keyed by member name. Parse strips the
 * outer braces with JSONParser.OpenBlock, splits the top-level members, splits each one into key
 * and value, and parses the values recursively through JSONParser.Parse. Reading an absent key
 * through the indexer returns a new JSONNull instead of throwing. Writing through the indexer adds
 * or replaces, while Add and Parse throw on a duplicate key.
 */
namespace E_Invoice_Reporter.JSON
{
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;

    public class JSONObject : JSONValue, IEnumerable<KeyValuePair<string, JSONValue>>
    {
        Dictionary<string, JSONValue> _data = new Dictionary<string, JSONValue>();

        /// <summary>
        /// Because a missing key yields JSONNull and JSONValue's indexers also yield JSONNull,
        /// chains such as o["a"]["b"] never throw.
        /// </summary>
        public override JSONValue this[string s]
        {
            get
            {
                if (_data.ContainsKey(s))
                    return _data[s];
                return new JSONNull();
            }

            set
            {
                if (_data.ContainsKey(s))
                    _data[s] = value;
                else
                    _data.Add(s, value);
            }
        }

        public static JSONObject Parse(string jsonString)
        {
            jsonString = JSONParser.OpenBlock(jsonString);
            JSONObject obj = new JSONObject();
            foreach (string item in JSONParser.SplitMembers(jsonString))
            {
                System.Tuple<string, string> p = JSONParser.SplitKeyValuePair(item);
                // Dictionary.Add throws ArgumentException when the same key appears twice in the
                // text.
                obj._data.Add(p.Item1, JSONParser.Parse(p.Item2));
            }
            return obj;
        }

        public void Add(string key, JSONValue value)
        {
            _data.Add(key, value);
        }

        /// <summary>
        /// The typed overloads all store the value the same way as the JSONValue one.
        /// </summary>
        public void Add(string key, JSONNumber value)
        {
            _data.Add(key, value);
        }

        public void Add(string key, JSONArray value)
        {
            _data.Add(key, value);
        }

        public void Add(string key, JSONBool value)
        {
            _data.Add(key, value);
        }

        public void Add(string key, JSONObject value)
        {
            _data.Add(key, value);
        }

        public void Add(string key, JSONString value)
        {
            _data.Add(key, value);
        }

        public override string ToString()
        {
            // Keys are written without escaping, and member order follows the dictionary's
            // enumeration.
            return "{" + string.Join(", ", _data.Select(x => "\"" + x.Key + "\" : " + x.Value.ToString())) + "}";
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        IEnumerator<KeyValuePair<string, JSONValue>> IEnumerable<KeyValuePair<string, JSONValue>>.GetEnumerator()
        {
            return _data.GetEnumerator();
        }
    }
}
