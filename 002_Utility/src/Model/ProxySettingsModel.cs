/*
 * Proxy settings serialized under the ProxySettings root, with type, server and port kept as text.
 * The enabled flag is exposed to XML only through a string wrapper.
 */
using System;
using System.Xml.Serialization;

namespace Utility.Model
{
    [Serializable]
    [XmlRoot("ProxySettings")]
    public class ProxySettingsModel
    {
        private bool proxyEnabled;

        private string proxyType;

        private string proxyServer;

        private string proxyPort;

		/// <summary>
		/// Serialized as the ProxyEnabled element. The getter writes "True" or "False". The setter
		/// lowercases the text before parsing, so "TRUE" sets true, while text such as "yes" leaves
		/// the previous value unchanged.
		/// </summary>
		[XmlElement("ProxyEnabled")]
		public string ProxyEnabledString
		{
			get
			{
				return ProxyEnabled.ToString();
			}
			set
			{
				bool result = false;
				if (bool.TryParse(value.ToLower(), out result))
				{
					ProxyEnabled = result;
				}
			}
		}

        [XmlIgnore]
        public bool ProxyEnabled
        {
            get => proxyEnabled; 
            set => proxyEnabled = value;
        }

        public string ProxyType
        {
            get => proxyType; 
            set => proxyType = value;
        }

        public string ProxyServer
        {
            get => proxyServer; 
            set => proxyServer = value;
        }

        public string ProxyPort
        {
            get => proxyPort; 
            set => proxyPort = value;
        }
    }
}
