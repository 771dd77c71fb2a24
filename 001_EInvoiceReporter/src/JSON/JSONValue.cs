/*
 * The base node of the JSON model. Every indexer and typed accessor returns null or a new JSONNull
 * and ignores writes, so reading a missing path such as v["a"][0] never throws. Subclasses
 * override only the members that apply to them.
 */
namespace E_Invoice_Reporter.JSON
{
    public class JSONValue
    {
        public virtual JSONValue this[int i]
        {
            get { return new JSONNull(); }

            set { }
        }

        public virtual JSONValue this[string s]
        {
            get { return new JSONNull(); }

            set { }
        }

        public virtual string StringValue
        {
            get { return null; }

            set { }
        }

        public virtual int? IntValue
        {
            get { return null; }

            set { }
        }

        public virtual double? DoubleValue
        {
            get { return null; }

            set { }
        }

        public virtual bool? BoolValue
        {
            get { return null; }

            set { }
        }

        /// <summary>
        /// Converts through ToString, so a JSONString holding x gives "x" with the quotes included,
        /// unlike StringValue.
        /// </summary>
        public static implicit operator string(JSONValue v)
        {
            return v.ToString();
        }
    }
}
