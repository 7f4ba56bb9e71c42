namespace Utility.Model
{
    /// <summary>
    /// Base of the fence models, such as TimeFenceModel.
    /// </summary>
    public class BaseFenceModel
    {
    }
}
