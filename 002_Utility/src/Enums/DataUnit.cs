namespace Utility.Enums
{
    /// <summary>
    /// Unit of a data usage limit: megabytes or gigabytes.
    /// </summary>
    public enum DataUnit
    {
        MB,
        GB
    }
}
