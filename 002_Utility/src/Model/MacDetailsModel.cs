namespace Utility.Model
{
    /// <summary>
    /// The JSON answer of AssetTrackingInfo.GetMacAddresses.
    /// </summary>
    public class MacDetailsModel
    {
        private string macAddress;

        public string MacAddress
        {
            get => macAddress;
            set => macAddress = value;
        }
    }
}
