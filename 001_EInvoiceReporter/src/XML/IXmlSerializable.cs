/*
 * Contract for types that build an XmlObject and restore themselves from one.
 */
namespace E_Invoice_Reporter.XML
{
    public interface IXmlSerializable
    {
        XmlObject GetXml();
        void RestoreFromXml(XmlObject xml);
    }
}
