/*
 * Base classes for the request and response types, which convert to and from the XmlObject tree.
 * BaseType supplies empty defaults. BaseTypeSerialized builds an element by reflection, class by
 * class from the topmost ancestor down, and restores properties through the same XmlSerializer.
 */
using System.Collections;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    using E_Invoice_Reporter.XML;
    using E_Invoice_Reporter.XML.Attributes;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Az összes lekérdezés alaposztálya. A le- és visszaalakítás automatikus
    /// </summary>
    public abstract class BaseType : IXmlSerializable
    {
        public virtual XmlObject GetXml()
        {
            return new XmlObject();
        }

        public virtual void RestoreFromXml(XmlObject xml) { }

    }

    public abstract class BaseTypeSerialized : BaseType
    {
        public override XmlObject GetXml()
        {
            XmlObject res = base.GetXml();

            //Az attributomokat hierarchiából tetejéről kezdem beszúrni. 
            Stack<Type> stTypes = new Stack<Type>();
            Type type = GetType();

            // Inherited attributes count too, so a subclass takes the namespace prefix of an
            // attributed ancestor.
            string ns = ((type.GetCustomAttributes(typeof(NamespaceSerializationAttribute), true).FirstOrDefault()) as NamespaceSerializationAttribute)?.Namespace;


            // Types are pushed from the concrete class upward and popped in reverse, so ancestor
            // properties are written first. For CustomerTaxNumber : TaxNumber, TaxNumber's
            // properties come before GroupMemberTaxNumber.
            while (type != typeof(BaseTypeSerialized) && type != typeof(BaseType) && type != typeof(object))
            {
                stTypes.Push(type);
                type = type.BaseType;
            }
            foreach (Type t in stTypes)
            {
                XmlSerializer.LoadPropertiesToXml(this, res, t);
            }

            // The element name is the concrete class name in camel case, with the prefix and a
            // colon in front when a namespace was found.
            res.ChangeName((ns!=null?ns+":":"")+XmlSerializer.StrToCamelCase(this.GetType().Name));
            return res;
        }

        public override void RestoreFromXml(XmlObject xml)
        {
            base.RestoreFromXml(xml);
            // A null element leaves every property at its current value.
            if (xml == null) return;
            XmlSerializer.LoadPropertiesFromXml(this, xml);
        }
    }
}
