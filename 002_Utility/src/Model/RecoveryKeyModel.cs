/*
 * Groups a drive letter with a list of VolumeKeyProtectorModel entries, serialized under the XML
 * type name RecoveryKey. The list starts null, so callers must assign one before adding entries.
 */
using System;
using System.Collections.Generic;

namespace Utility.Model
{
    [Serializable]
    [System.Xml.Serialization.XmlType("RecoveryKey")]
    public class RecoveryKeyModel
    {
        private string driveLetter;
        public string DriveLetter
        {
            get => driveLetter; 
            set => driveLetter = value;
        }

        private List<VolumeKeyProtectorModel> mVolumeKeyProtectorModels;
        public List<VolumeKeyProtectorModel> VolumeKeyProtectors
        {
            get => mVolumeKeyProtectorModels; 
            set => mVolumeKeyProtectorModels = value;
        }
    }
}
