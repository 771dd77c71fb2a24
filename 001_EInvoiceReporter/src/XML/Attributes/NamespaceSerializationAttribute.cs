/*
 * Holds a prefix that the serializer writes as "prefix:name". On a class it covers every property;
 * on a property it overrides the class prefix.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class NamespaceSerializationAttribute : Attribute
    {
        public string Namespace { get; set; }

        public NamespaceSerializationAttribute(string ns)
        {
            Namespace = ns;
        }
    }
}
