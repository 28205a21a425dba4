/*
 * Validates an XML file against an XSD schema registered under the empty target namespace. Each
 * validation message is printed to the console and makes IsValid return false. A missing or
 * malformed file throws from Load instead.
 */
#region

using System;
using System.Xml.Linq;
using System.Xml.Schema;

#endregion

namespace FeniceUtility
{
    internal class ParFileValidation
    {
        private readonly string _schemaFile;
        private readonly string _xmlFileToValidate;

        public ParFileValidation(string schemaFile, string xmlFileToValidate)
        {
            _schemaFile = schemaFile;
            _xmlFileToValidate = xmlFileToValidate;
        }

        public bool IsValid()
        {
            bool bIsValid = true;
            XDocument xmlDoc = XDocument.Load(_xmlFileToValidate);
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.Add("", _schemaFile);
            // The handler does not throw, so validation carries on past the first problem.
            // Warnings reach the handler as well and also mark the file invalid.
            xmlDoc.Validate(schemas, (o, e) =>
            {
                Console.WriteLine("{0}", e.Message);
                bIsValid = false;
            });


            return bIsValid;
        }
    }
}
