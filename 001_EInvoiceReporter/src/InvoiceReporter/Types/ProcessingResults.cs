/*
 * Parses per-invoice processing results from a transaction status reply. ProcessingResultList
 * turns each processingResult element into a ProcessingResult, which reads its index, status, and
 * technical and business validation messages. ToString renders one result as readable text.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProcessingResult : BaseType
	{
		public int Index { get; set; }
		public string InvoiceStatus { get; set; }
		public List<ValidationMessage> TechnicalValidationMessages { get; set; }
		public List<ValidationMessage> BusinessValidationMessages { get; set; }

		public ProcessingResult()
		{
			TechnicalValidationMessages = new List<ValidationMessage>();
			BusinessValidationMessages = new List<ValidationMessage>();
		}

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);
			// int.Parse throws on a non-numeric index such as a1, so one bad result aborts
			// restoring the whole list.
			this.Index = int.Parse(xml["index"].ToString());
			this.InvoiceStatus = xml["invoiceStatus"].ToString();
			foreach (var item in xml.GetItems("technicalValidationMessages"))
			{
				// Each message is tagged T or B before it is restored, so it records which list it
				// belongs to.
				ValidationMessage vm = new ValidationMessage() { MessageType = 'T' };
				vm.RestoreFromXml(item as XmlObject);
				TechnicalValidationMessages.Add(vm);
			}
			foreach (var item in xml.GetItems("businessValidationMessages"))
			{
				ValidationMessage vm = new ValidationMessage() { MessageType = 'B' };
				vm.RestoreFromXml(item as XmlObject);
				BusinessValidationMessages.Add(vm);
			}
		}

		public override string ToString()
		{
			// Each validation message goes on its own line, indented four spaces under its
			// heading.
			return $"\nstatus: {InvoiceStatus}" +
				 $"\nbusinessValidation:{string.Join("", BusinessValidationMessages.Select(x => "\n    " + x.ToString()).ToArray())}" +
				 $"\nTechnicalValidation:{string.Join(", ", TechnicalValidationMessages.Select(x => "\n    " + x.ToString()).ToArray())}";
				}
	}

	class ProcessingResultList : List<ProcessingResult>, IXmlSerializable
	{
		public XmlObject GetXml()
		{
			throw new NotImplementedException();
		}

		public void RestoreFromXml(XmlObject xml)
		{
			// A null element leaves the list empty instead of throwing.
			if (xml == null) return;

			foreach (var item in xml.GetItems("processingResult"))
			{
				ProcessingResult pr = new ProcessingResult();
				pr.RestoreFromXml(item as XmlObject);
				this.Add(pr);
			}
		}
	}
}
