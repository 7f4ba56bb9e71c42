namespace Utility.Enums
{
    /// <summary>
    /// Remote screen control permission.
    /// </summary>
    public enum RSPermission
    {
        Allow
    }
}
