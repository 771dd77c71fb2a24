/*
 * Marker attribute: the property is a sequence of IXmlSerializable items, and each item becomes a
 * child element.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class EnumeratedObjectSerialization : Attribute
    {
    }
}
