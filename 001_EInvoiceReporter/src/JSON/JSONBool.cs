using System;

namespace E_Invoice_Reporter.JSON
{
    /// <summary>
    /// JSON bul típussal rendelkező forrás értékújának osztálya
    /// </summary>
    public class JSONBool:JSONValue
    {
        bool _data;

        /// <summary>
        /// JSON-ban tárolt szöveg feldolgozása
        /// </summary>
        /// <param name="jsonString">JSON-ban tárolt szöveg</param>
        /// <returns>a feldolgozott adat; ismeretlen szöveg esetén hamis értékkel</returns>
        public new static JSONBool Parse(string jsonString)
        {
            // Input is trimmed and lower-cased, so " True " is accepted. Any other text gives
            // false instead of throwing, unlike JSONNumber.Parse.
            jsonString = jsonString.Trim().ToLower();
            JSONBool result = new JSONBool();
            if (jsonString == "true")
                result._data = true;
            else if (jsonString == "false")
                result._data = false;
            return result;
        }

        /// <summary>
        /// A mező JSON-ban tárolt értékének szövegé alakítása
        /// </summary>
        /// <returns>A mező JSON-ban tárolt értékének szövege</returns>
        public override string ToString()
        {
            // bool.ToString gives "True" or "False". Lower-casing turns these into the JSON
            // literals.
            return _data.ToString().ToLower();
        }

        #region Values
        public override bool? BoolValue { 
            get
            {
                return _data;
            }
            set
            {
                // Assigning null is ignored and keeps the current value.
                if (value.HasValue)
                    _data = value.Value;
            }
        }
        #endregion

        #region Cast operators
        public static implicit operator JSONBool(bool v)
        {
            return new JSONBool() { _data = v};
        }       

        #endregion
    }
}
