using System;
using System.Linq;
using System.Globalization;

namespace E_Invoice_Reporter.JSON
{
    /// <summary>
    /// JSON szám érték osztálya
    /// </summary>
    public class JSONNumber : JSONValue
    {
        /// <summary>
        /// Every number is stored as a double, including values set through IntValue.
        /// </summary>
        double _data;

        /// <summary>
        /// JSON-ban tárolt szöveg feldolgozása
        /// </summary>
        /// <param name="jsonString">JSON-ban tárolt szöveg</param>
        /// <returns>sikeres feldolgozás esetén a feldolgozott adat, ellenkező esetben <see cref="JSONFormatException"/> kivételt dob</returns>
        public new static JSONNumber Parse(string jsonString)
        {
            JSONNumber result = new JSONNumber();

            // NumberStyles.Any with the invariant culture also accepts thousands separators, so
            // "1,000" parses as 1000.
            if (Double.TryParse(jsonString, NumberStyles.Any, CultureInfo.InvariantCulture, out result._data))
                return result;
            throw new JSONFormatException();
        }

        /// <summary>
        /// A mező JSON-ban tárolt értékének szövegé alakítása
        /// </summary>
        /// <returns>A mező JSON-ban tárolt értékének szövege</returns>
        public override string ToString()
        {
            // The decimal separator is always ".", so 2.5 prints as "2.5" even where the machine
            // culture uses a comma.
            System.Globalization.NumberFormatInfo info = new System.Globalization.NumberFormatInfo();
            info.NumberDecimalSeparator = ".";
            return _data.ToString(info);
        }

        #region Values
        public override int? IntValue { 
            get
            {
                // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
                return (int)_data;
            }
            set
            {
                // Assigning null is ignored and keeps the current value.
                if (value.HasValue) _data = value.Value;
            }
        }

        public override double? DoubleValue { 
            get
            {
                return _data;
            }
            set
            {
                if (value.HasValue) _data = value.Value;
            }
        }
        #endregion

        #region Cast operators
        public static implicit operator JSONNumber(int v)
        {
            return new JSONNumber() { _data = v };
        }

        public static implicit operator JSONNumber(double v)
        {
            return new JSONNumber() { _data = v };
        }

        #endregion
    }
}
