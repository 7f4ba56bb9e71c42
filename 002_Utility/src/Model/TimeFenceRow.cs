namespace Utility.Model
{
    /// <summary>
    /// One row of the time fence selection in SelectFenceModel.
    /// </summary>
    public class TimeFenceRow
    {
    }
}
