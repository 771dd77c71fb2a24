/*
 * Describes the reporting software: its id, name, operation mode, version and developer details.
 * SoftwareOperation tells whether it runs as local software or as an online service.
 */
using E_Invoice_Reporter.Providers.DataProvider;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class Software : BaseTypeSerialized
    {
        public string SoftwareId { get; set; }
        public string SoftwareName { get; set; }
        public SoftwareOperations SoftwareOperation { get; set; }
        public string SoftwareMainVersion { get; set; }
        public string SoftwareDevName { get; set; }
        public string SoftwareDevContact { get; set; }
        public string SoftwareDevCountryCode { get; set; }
        public string SoftwareDevTaxNumber { get; set; }

        public enum SoftwareOperations
        {
            LOCAL_SOFTWARE,
            ONLINE_SERVICE,
        }

        /// <summary>
        /// Presets the name, developer name, main version and developer contact. SoftwareId and the
        /// developer tax number and country code stay null until set. SoftwareOperation keeps the
        /// enum default, LOCAL_SOFTWARE.
        /// </summary>
        public Software()
        {
            SoftwareName = "SZAMLA";
            SoftwareDevName = "Sample Devworks Ltd.";
            SoftwareMainVersion = "v0.1";
            SoftwareDevContact = "contact@devworks.example";
        }
    }
}
