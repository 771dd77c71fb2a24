/*
 * Marker attribute: the property's IXmlSerializable value is written as a nested element through
 * GetXml.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class ObjectSerializationAttribute:  Attribute
    {
    }
}
