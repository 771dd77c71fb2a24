/*
 * Base node of the element tree, holding a name, opening-tag attributes and a Position that only
 * orders siblings. The virtual members behave as an empty container: on an XmlString a lookup
 * gives null, Count gives 0, and Add, Remove and Set do nothing. XmlObject overrides them. Parse
 * builds the tree from text through XmlParser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace E_Invoice_Reporter.XML
{
    public abstract class XmlValue
    {

        public string Name { get; set; }
        public List<XmlAttribute> Attributes { get; protected set; }
        public int Position{ get; set; }

        public XmlValue()
        {
            this.Attributes = new List<XmlAttribute>();
        }

        public virtual int Count(string name)
        {
            return 0;
        }

        public virtual IEnumerable<XmlValue> GetItems(string name)
        {
            return new List<XmlValue>();
        }

        public virtual XmlValue this[string name]
        {
            get { return null; }
        }

        public virtual void Add(XmlValue value)
        {

        }

        public virtual void Remove(XmlValue value)
        {
        }

        /// <summary>
        /// A child whose inner text does not start with '&lt;' becomes an XmlString, with its
        /// entities decoded; anything else is parsed recursively as an XmlObject.
        /// </summary>
        public static XmlValue Parse(string data)
        {
            // For "<v n=\"2\"><w>3</w></v>", this yields name v, attribute n="2" and content
            // "<w>3</w>", which becomes an XmlObject with one XmlString child. "<a></a>" becomes
            // an XmlString with an empty value.
            var separated = XmlParser.SeparateElementContent(data);
            string openTag = separated[0];
            string content = separated[1];
            separated = XmlParser.SeparateOpeningTag(openTag);
            string name = separated[0];
            var attributes = separated.Skip(1).Select(x => XmlAttribute.Parse(x)).ToList();

            if (!content.StartsWith("<"))
            {
                return new XmlString(name, System.Net.WebUtility.HtmlDecode(content), attributes);
            }
            else
            {

                return new XmlObject(name, XmlParser.SeparateContent(content).Select(x => Parse(x)).ToList(), attributes);
            }
        }

        public virtual void Set(string name, string value)
        {

        }

        public abstract string Serialize();

        protected string OpenTag
        {
            get
            {
                // Attributes are written in list order, each with its own leading space. The name
                // is written as stored, including any prefix.
                return "<"+ Name+ string.Join("", this.Attributes.Select(x=>x.ToString()).ToArray())  +">";
            }
        }

        protected string CloseTag
        {
            get
            {
                return "</" + Name + ">";
            }
        }

        public abstract void WriteTo(StringWriter writer, string indenter="  ", int indentpos = 0);
    }
}
