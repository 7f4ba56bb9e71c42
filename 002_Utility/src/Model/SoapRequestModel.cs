/*
 * Holds a SOAP endpoint URL, action and XML payload as three unchecked strings, all null until
 * assigned.
 */
namespace Utility.Model
{
    public class SoapRequestModel
    {
        private string _soapUrl;
        private string _soapAction;
        private string _soapXml;

        public string SoapUrl
        {
            get => _soapUrl; 
            set => _soapUrl = value;
        }

        public string SoapAction
        {
            get => _soapAction; 
            set => _soapAction = value;
        }

        public string SoapXml
        {
            get => _soapXml; 
            set => _soapXml = value;
        }
    }
}
