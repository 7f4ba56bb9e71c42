using System;

namespace Utility.Model
{
    /// <summary>
    /// The data usage policy kept in NixSettings: a MobilePolicyModel under the name the settings use.
    /// </summary>
    [Serializable]
    public class DataUsagePolicyModel : MobilePolicyModel
    {
    }
}
