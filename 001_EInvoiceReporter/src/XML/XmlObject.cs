/*
 * Element node holding a list of child XmlValues, looked up by exact name, with the first match
 * winning. Children are written in ascending Position order. OrderBy is stable, so children with
 * equal Position keep the order they were added in. Set edits text children in place and never
 * adds a second child with the same name.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace E_Invoice_Reporter.XML
{
    public class XmlObject: XmlValue
    {

        public XmlObject()
        {
            Items = new List<XmlValue>();
            this.Attributes = new List<XmlAttribute>();
        }


        /// <summary>
        /// The given lists are used as passed rather than copied. They replace the empty attribute
        /// list that the base constructor made.
        /// </summary>
        public XmlObject(string name, List<XmlValue> content, List<XmlAttribute> attr) {
            Items = content;
            Name = name;
            Attributes = attr;
        }

        public XmlObject(string name): this()
        {
            Name = name;
        }

        public List<XmlValue> Items { get; set; }

        public override int Count(string name)
        {
            return Items.Count(x => x.Name == name);
        }

        public override IEnumerable<XmlValue> GetItems(string name)
        {
            return Items.Where(x => x.Name == name);
        }

        public override XmlValue this[string name] {
            get {
                return Items.FirstOrDefault(x => x.Name == name);
            }
        }
        /// <summary>
        /// A null child is ignored, so the result of a conversion that produced nothing can be
        /// passed straight in.
        /// </summary>
        public override void Add(XmlValue value)
        {
            if (value == null)
                return;
            Items.Add(value);
        }

        public override void Remove(XmlValue value)
        {  
            Items.Remove(value);
        }

        public override string ToString()
        {
            return Serialize();
        }

        public override string Serialize()
        {
            // With no children this gives "<a>\n\n</a>".
            return   
                OpenTag
                + "\n"
                + string.Join("\n", Items.OrderBy(x=>x.Position).Select(x => x.Serialize()).ToArray())
                + "\n"
                + CloseTag;
        }

        /// <summary>
        /// Both tags get indentpos copies of the indenter, and the children get one copy more.
        /// </summary>
        public override void WriteTo(StringWriter writer, string indenter="  ", int indentpos=0)
        {
            for (int i = 0; i < indentpos; i++)
                writer.Write(indenter);
            writer.WriteLine(OpenTag);
            // Like Serialize, this writes the children in Position order.
            Items.OrderBy(x=>x.Position).ToList().ForEach(x=>x.WriteTo(writer, indenter, indentpos+1));
            for (int i = 0; i < indentpos; i++)
                writer.Write(indenter);
            writer.WriteLine(CloseTag);
        }

        /// <summary>
        /// An existing child keeps its position; a new one gets position 0.
        /// </summary>
        public override void Set(string name, string value)
        {
            Set(name, value, this[name]?.Position ?? 0);
        }

        public void Set(string name, string value, int order)
        {
            // A null value deletes the first child of that name, so a null property removes the
            // element instead of leaving an empty one.
            if(value == null)
            {
                var item = this[name];
                if (item != null)
                    Items.Remove(item);
                return;
            }
            // If the same-named child is an XmlObject, the cast gives null and Count is above
            // zero, so nothing changes.
            var current = this[name] as XmlString;
            if (current != null){
                current.Value = value;
                current.Position = order;
            }
            else if (Count(name) == 0)
            {
                Add(new XmlString(name, value, new List<XmlAttribute>())
                {
                    Position = order
                });
            }

        }

        public XmlDocument ToDocument()
        {
            return new XmlDocument { Object = this };
        }

        /// <summary>
        /// Renames in place and returns the same instance. The serializer uses this to put an
        /// object's XML under the property's element name.
        /// </summary>
        public XmlObject ChangeName(string name)
        {
            this.Name = name;
            return this;
        }

        public XmlObject AddChain(XmlValue value)
        {
            Add(value);
            return this;
        }
        public XmlObject AddRangeChain(IEnumerable<XmlValue> values)
        {
            foreach(var v in values)
            {
                Add(v);
            }
            return this;
        }

    }

}
