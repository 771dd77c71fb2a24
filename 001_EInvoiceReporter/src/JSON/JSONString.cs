/*
 * A JSON string node that stores the text between the quotes exactly as written. Escapes are
 * neither decoded by Parse nor added by ToString, so raw escape sequences survive a round trip.
 * The implicit conversion lets a plain string go wherever a JSONString is expected.
 */
namespace E_Invoice_Reporter.JSON
{
    public class JSONString : JSONValue
    {
        string _data;
        public override string StringValue
        {
            get { return _data; }

            set { _data = value; }

        }
        public JSONString()
            : base()
        {
            _data = "";
        }

        public JSONString(string data)
        {
            _data = data;
        }

        public static JSONString Parse(string jsonString)
        {
            if (!JSONParser.IsJSONString(jsonString))
                throw new JSONFormatException();
            JSONString s = new JSONString();
            // OpenBlock only strips the quotes; IsJSONString above has already checked them.
            s._data = JSONParser.OpenBlock(jsonString);
            return s;
        }
        public override string ToString()
        {
            // The content goes out unescaped, so a value containing a bare quote produces invalid
            // JSON.
            return "\"" + _data + "\"";
        }

        public static implicit operator JSONString(string v)
        {
            return new JSONString() { _data = v };
        }
    }
}
