using System;

namespace Utility.Model
{
    /// <summary>
    /// Amt control configuration kept in NixSettings.
    /// </summary>
    [Serializable]
    public class AMTConfigurationModel
    {
    }
}
