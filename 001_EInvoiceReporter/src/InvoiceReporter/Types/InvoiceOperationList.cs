/*
 * Two batch collections that write their own XML. Operations and annulments each get an Index
 * counted from 1 in list order, then are added under a named root as invoiceOperation or
 * annulmentOperation elements.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceOperationList : List<InvoiceOperation>, IXmlSerializable
    {
        public bool TechnicalAnnulment { get; set; }

        public XmlObject GetXml()
        {
            XmlObject xml = new XmlObject();

            xml.Name = "invoiceOperations";
            // The compressedContent value is fixed to the text false.
            xml.Set("compressedContent", "false");

            int index = 1;
            foreach (InvoiceOperation item in this)
            {
                // Index is written onto each item, so numbering follows the current list order and
                // is redone on every call; for example, three items get 1, 2, 3.
                item.Index = index++;
                xml.Add(item.GetXml().ChangeName("invoiceOperation"));
            }
            return xml;
        }

        public void RestoreFromXml(XmlObject xml)
        {
        }
    }

    class AnnulmentOperationList : List<AnnulmentOperation>, IXmlSerializable
    {
        public XmlObject GetXml()
        {
            XmlObject xml = new XmlObject();

            xml.Name = "annulmentOperations";

            int index = 1;
            foreach (AnnulmentOperation item in this)
            {
                item.Index = index++;
                // Same numbering as the operation list: indexes restart at 1 on every call.
                xml.Add(item.GetXml().ChangeName("annulmentOperation"));
            }

            return xml;
        }

        public void RestoreFromXml(XmlObject xml)
        {
        }
    }
}
