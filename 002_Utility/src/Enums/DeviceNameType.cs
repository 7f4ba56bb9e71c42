namespace Utility.Enums
{
    /// <summary>
    /// Where the device name comes from: the machine name, the MAC address or the user.
    /// </summary>
    public enum DeviceNameType
    {
        MachineName,
        MacAddress,
        Manual
    }
}
