using System;

namespace Utility.Model
{
    /// <summary>
    /// One key protector of a volume in RecoveryKeyModel.
    /// </summary>
    [Serializable]
    public class VolumeKeyProtectorModel
    {
    }
}
