namespace Utility.Enums
{
    /// <summary>
    /// Remote screen control quality.
    /// </summary>
    public enum ScreenQuality
    {
        MEDIUM
    }
}
