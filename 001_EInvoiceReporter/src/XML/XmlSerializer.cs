/*
 * Copies an object's public instance properties to child elements of an XmlObject by reflection,
 * and reads them back. When writing, each property's attributes choose the element name, namespace
 * prefix, position and text form, and nested objects go through GetXml. When reading, elements are
 * matched by bare name and parsed into simple properties, or rebuilt through RestoreFromXml for
 * list items. Written names carry an "ns:" prefix, but the parser strips prefixes, so the reading
 * side looks names up without one.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace E_Invoice_Reporter.XML
{
    public class XmlSerializer
    {

        /// <summary>
        /// DeclaredOnly limits the pass to properties declared on type. Calling again with a base
        /// type adds that type's properties to the same XmlObject.
        /// </summary>
        public static XmlObject LoadPropertiesToXml( object o, XmlObject xml, Type type=null)
        {
            if (type == null)
                type = o.GetType();
            var properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);

            string stringNamespace = (type.GetCustomAttributes(typeof(NamespaceSerializationAttribute), true).FirstOrDefault() as NamespaceSerializationAttribute)?.Namespace;
            foreach (var property in properties)
            {
                // Several attributes may set value; the last one that does wins.
                var attributes = property.GetCustomAttributes(false);
                var name = StrToCamelCase(property.Name);
                object value = null;
                string ns = stringNamespace;
                int order = 0;
                foreach (var attr in attributes)
                {
                    if(attr is DateTimeSerializationAttribute)
                    {
                        // These casts unbox the property value, so each attribute must sit on a
                        // property of its matching type or nullable form, or the cast throws
                        // InvalidCastException.
                        value = (attr as DateTimeSerializationAttribute).GetSerializedValue((DateTime?)property.GetValue(o));
                    }
                    if(attr is NamespaceSerializationAttribute)
                    {
                        ns = (attr as NamespaceSerializationAttribute)?.Namespace;
                    }
                    if (attr is OrderSerializationAttribute)
                    {
                        order = ((attr as OrderSerializationAttribute)?.Order).GetValueOrDefault(order);
                    }
                    if (attr is DateSerializationAttribute)
                    {
                        value = ((DateSerializationAttribute)attr).GetSerializedValue((DateTime?)property.GetValue(o));
                    }
                    if(attr is DecimalSerializationAttribute)
                    {
                        value = ((DecimalSerializationAttribute)attr).GetSerializedValue((decimal?)property.GetValue(o));
                    }
                    if(attr is PropertyNameSerializationAttribute)
                    {
                        // A null Name, such as the one NoSerializationAttribute gives, makes the
                        // check below skip the property.
                        name = (attr as PropertyNameSerializationAttribute).Name;
                    }
                    if(attr is ObjectSerializationAttribute)
                    {
                        value = (property.GetValue(o) as IXmlSerializable)?.GetXml();
                    }
                    if (attr is EnumeratedObjectSerialization)
                    {
                        var lst = (property.GetValue(o) as IEnumerable<IXmlSerializable>);
                        if (lst!=null)
                        {
                            // Select is lazy, so GetXml runs for each item only when the loop
                            // below enumerates it.
                            value = lst.Select(x => x.GetXml());
                        }
                    }
                    if(attr is IntSerializationAttribute)
                    {
                        value = ((IntSerializationAttribute)attr).GetSerializedValue((int?)property.GetValue(o));
                    }
                    if(attr is BoolSerializationAttribute)
                    {
                        value = ((BoolSerializationAttribute)attr).GetSerializedValue((bool?)property.GetValue(o));
                    }
                }

                // Without a value-setting attribute, only strings, enums and bools are written. An
                // int or decimal property without its attribute produces no element.
                if (value == null)
                {
                    var t = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    if (t == typeof(string) || t.IsEnum)
                    {
                        value = property.GetValue(o)?.ToString();
                    }else if (t == typeof(bool))
                    {
                        // Only true is written. False and null leave the element out.
                        if(property.GetValue(o) as bool? == true)
                            value = property.GetValue(o)?.ToString().ToLower();
                    }
                }

                if(value!=null && name != null)
                {
                    // Set updates an existing text child instead of duplicating it. With class
                    // namespace "common", property TaxNumber becomes "common:taxNumber".
                    if (value is string) xml.Set( (ns != null ? ns + ":" : "")+ name, value as string, order);
                    else if (value is IEnumerable<XmlObject>)
                    {
                        // Every item of the list gets the property's name and the same Position,
                        // so the items stay together among their siblings.
                        foreach (var xo in value as IEnumerable<XmlObject>) {
                            xo.Position = order;
                            xml.Add(xo.ChangeName((ns != null ? ns + ":" : "") + name));
                        }
                        
                    }
                    else if (value is XmlObject)
                    {
                        (value as XmlObject).Position = order;
                        xml.Add(((XmlObject)value).ChangeName((ns!=null?ns+":":"")+name));
                    }
                }
            }

            return xml;
        }

        /// <summary>
        /// Lowercases only the first character, so "TaxNumber" becomes "taxNumber". An empty string
        /// is returned unchanged.
        /// </summary>
        public static string StrToCamelCase(string s)
        {
            if (s.Length == 0)
                return s;
            return s[0].ToString().ToLower() + s.Substring(1);
        }
        
        /// <summary>
        /// A null xml changes nothing. A property with no matching text child, or with text that
        /// fails to parse, keeps its current value.
        /// </summary>
        public static void LoadPropertiesFromXml(object o, XmlObject xml)
        {
            if (xml == null)
                return;
            var properties = o.GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            foreach (var property in properties)
            {
                var name = (property.GetCustomAttributes(typeof(PropertyNameSerializationAttribute), true).FirstOrDefault() as PropertyNameSerializationAttribute)?.Name ?? StrToCamelCase(property.Name);
                if (property.GetCustomAttributes(typeof(EnumeratedObjectSerialization), true).FirstOrDefault() != null)
                {
                    // The list must already exist. Each item is created with the parameterless
                    // constructor of the list's first generic argument and then appended.
                    var list = property.GetValue(o) as IList;

                    foreach (XmlObject obj in xml.GetItems(name))
                    {
                        var value = (Activator.CreateInstance(property.PropertyType.GetGenericArguments().FirstOrDefault()) as IXmlSerializable);
                        value.RestoreFromXml(obj);
                        list.Add(value);
                    }

                    continue;
                }
                var xmlString = xml[name] as XmlString;

                if (xmlString == null)
                    continue;

                // Only string, int, bool, decimal, double and DateTime properties, plain or
                // nullable, are read back. Enums and other types are skipped.
                if(property.PropertyType == typeof(string))
                {
                    property.SetValue(o, xmlString.Value);
                }else if(property.PropertyType==typeof(int) || property.PropertyType == typeof(int?))
                {
                    int out_i;
                    if (int.TryParse(xmlString.Value, out out_i))
                        property.SetValue(o, out_i);
                }else if(property.PropertyType==typeof(bool) || property.PropertyType == typeof(bool?))
                {
                    bool out_b;
                    if (bool.TryParse(xmlString.Value, out out_b))
                        property.SetValue(o, out_b);
                }else if(property.PropertyType==typeof(decimal) || property.PropertyType == typeof(decimal?))
                {
                    decimal out_d;
                    // The invariant culture reads '.' as the decimal separator on any machine,
                    // which matches what DecimalSerializationAttribute writes.
                    if (decimal.TryParse(xmlString.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out out_d))
                        property.SetValue(o, out_d);
                }else if(property.PropertyType==typeof(double) || property.PropertyType == typeof(double?))
                {
                    double out_d;
                    if (double.TryParse(xmlString.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out out_d))
                        property.SetValue(o, out_d);
                }else if(property.PropertyType==typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                {
                    DateTime out_dt;
                    // A timestamp with a UTC designator or offset comes back as UTC, not shifted to
                    // local time; a plain date stays as written.
                    if (DateTime.TryParse(xmlString.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out out_dt))
                        property.SetValue(o, out_dt);
                }
            }
        }
    }
}
