/*
 * Holds an ordered list of JSON values and turns it to and from text. Parse passes the input
 * through JSONParser.OpenBlock and JSONParser.SplitMembers, then parses each member with
 * JSONParser.Parse. ToString writes the members back between brackets. The indexer does not throw
 * for an index outside the list. Because the class is IEnumerable and has Add methods, it can be
 * filled with collection-initializer syntax, as the invoice requests do.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.JSON
{
    /// <summary>
    /// JSON tömb adatsor osztálya
    /// </summary>
    public class JSONArray : JSONValue, IEnumerable<JSONValue>
    {
        /// <summary>
        /// Members stay in insertion order, so the order of the parsed source is kept and written
        /// back unchanged.
        /// </summary>
        List<JSONValue> _data = new List<JSONValue>();
        
        /// <summary>
        /// JSON-ban tárolt szöveg feldolgozása
        /// </summary>
        /// <param name="jsonString">JSON-ban tárolt szöveg</param>
        /// <returns>sikeres feldolgozás esetén a feldolgozott adat, ellenkező esetben <see cref="JSONFormatException"/> kivételt dob</returns>
        public new static JSONValue Parse(string jsonString)
        {
            jsonString=JSONParser.OpenBlock(jsonString);
            JSONArray res = new JSONArray();
            foreach(var member in JSONParser.SplitMembers(jsonString))
            {
                // A single rejected member makes the whole parse throw JSONFormatException, so no
                // partly filled array is ever returned.
                if (!JSONParser.IsJSONValue(member))
                    throw new JSONFormatException();
                res._data.Add(JSONParser.Parse(member));
            }
            return res;
        }

        #region add overloads
        /// <summary>
        /// Every overload appends to the same list. The typed overloads let a bare int or double
        /// reach JSONNumber's implicit operator, and a bool reach JSONBool's. A JSONValue parameter
        /// alone would not find those operators.
        /// </summary>
        public void Add(JSONValue val)
        {
            _data.Add(val);
        }

        public void Add(JSONArray val)
        {
            _data.Add(val);
        }

        public void Add(JSONBool val)
        {
            _data.Add(val);
        }

        public void Add(JSONNumber val)
        {
            _data.Add(val);
        }

        public void Add(JSONObject val)
        {
            _data.Add(val);
        }

        public void Add(JSONString val)
        {
            _data.Add(val);
        }
        #endregion

        /// <summary>
        /// A mező JSON-ban tárolt értékének szövegé alakítása
        /// </summary>
        /// <returns>A mező JSON-ban tárolt értékének szövege</returns>
        public override string ToString()
        {
            // Each member is written with its own ToString, so a number 1 and a bool true give
            // "[1, true]".
            return "[" + string.Join(", ", _data) + "]";
        }

        /// <summary>
        /// Reading outside 0..Count-1 returns a new JSONNull: for two members, index 2 or -1 gives
        /// JSONNull. This lets chained lookups go on past a missing element. Writing outside that
        /// range is silently ignored, so the setter can never grow the array.
        /// </summary>
        public override JSONValue this[int i] {
            get {
                if(_data.Count>i && i >= 0)
                {
                    return _data[i]; 
                }
                return new JSONNull();
            }
            set
            {
                if (_data.Count > i && i >= 0)
                    _data[i] = value;
            }
        }

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        public IEnumerator<JSONValue> GetEnumerator()
        {
            return _data.GetEnumerator();
        }
        #endregion
    }
}
