/*
 * Holds two output settings as strings: a resolution that defaults to "600" and a printer name
 * that defaults to empty. The class is marked serializable, so both fields go through .NET
 * serialization.
 */
namespace EvvoDex.Template.Documents
{
    using System;

    [Serializable]
    public class DocEnvironment
    {
        private const string DEFAULT_DPI = "600";

        private string resulution = DEFAULT_DPI;
        public string Resulution
        {
            get
            {
                return this.resulution;
            }
            set
            {
                this.resulution = value;
            }
        }

        private string printerName = string.Empty;
        public string PrinterName
        {
            get
            {
                return this.printerName;
            }
            set
            {
                this.printerName = value;
            }
        }
    }
}
