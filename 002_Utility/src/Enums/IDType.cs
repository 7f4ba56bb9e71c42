namespace Utility.Enums
{
    /// <summary>
    /// Kind of identifier the device is registered with.
    /// </summary>
    public enum IDType
    {
        SYSTEMID
    }
}
