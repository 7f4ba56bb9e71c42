using System;
using System.Xml.Serialization;
using Utility.Common;
using Utility.Enums;
using Utility.Model;

namespace Utility.Settings
{
    /// <summary>
    /// BinaryFormatter stores the private fields, so renaming a field breaks reading binary files
    /// saved earlier. XML goes through the public properties instead, where a renamed property
    /// becomes a different element name.
    /// </summary>
    [Serializable]
    public class NixSettings
    {
        private bool _enableNix;
        private string _serverPath;
        private int _deviceInfoInterval;
        private string _password;
        private string _deviceEntityStatus;
        private string _deviceID;
        private string _customerID;
        private string _newIDType;
        private int _hearBeatInterval;
        private int _longPollTimeout;
        private DeviceNameType? _nameType;
        private string _iDType;
        private string _deviceName;
        private bool _useHttps;
        private bool _enableMailbox;
        private bool _enableUDID;
        private bool _enableLogging;
        private bool _isApproved;
        private bool _useAdvancedPolling;
        private bool _locationTracking;
        private int _screenRotation;
        private RSPermission _rsPermission;
        private ScreenQuality _quality;
        private int _scaleScreen;
        private int _locationDetectionInterval;
        private bool _grayscale;
        private string _lastDataUsageSyncTime;
        private int _warningLimitAlertSent;
        private int _thresholdLimitAlertSent;
        private DataUsagePolicyModel _dataUsagePolicy;
        private AMTConfigurationModel _amtConfiguration;
        private bool _enableFirewallPolicy;

        /// <summary>
        /// XmlSerializer runs this constructor before applying stored elements, so these are the
        /// values of any element missing from a file. BinaryFormatter does not run it, and every
        /// field then comes from the stream.
        /// </summary>
        public NixSettings()
        {
            /* Service settings */
            ServerPath = string.Empty;
            Password = string.Empty;
            CustomerID = string.Empty;
            DeviceID = string.Empty;
            NewIDType = String.Empty;
            // With NameType still null, CheckNameType later finds DeviceName equal to the machine
            // name and sets NameType to MachineName, unless the name was changed first.
            DeviceName = Environment.MachineName;
            // IDType is kept as the member's name text, here "SYSTEMID", not as the enum value.
            IDType = Enums.IDType.SYSTEMID.ToString();
            LastDataUsageSyncTime = "2010-01-01T01:01:01";
            WarningLimitAlertSent = -1;
            ThresholdLimitAlertSent = -1;
            HeartBeatInterval = 65000;
            LongPollTimeout = 300000;
            DeviceInfoInterval = 10800000;
            LocationInterval = 300;
            DataUsagePolicy = new DataUsagePolicyModel();
            AMTConfiguration = new AMTConfigurationModel();
            /* Default true to always use https */
            UseHttps = true;
            EnableLogging = true;
            EnableMailbox = true;
            LocationTracking = false;
            EnableNix = false;
            EnableUDID = false;
            ScreenRotation = 0;
            ScaleScreen = 0;
            Quality = ScreenQuality.MEDIUM;
            RSPermission = RSPermission.Allow;
            EnableFirewallPolicy = false;
        }

        /// <summary>
        /// Store status of nix
        /// </summary>
        public bool EnableNix
        {
            get { return _enableNix; }
            set { _enableNix = value; }
        }

        /// <summary>
        /// Url/Ip address of Nix Server
        /// </summary>
        public string ServerPath
        {
            get { return _serverPath; }
            set { _serverPath = value; }
        }

        /// <summary>
        /// Interval for collect device info data
        /// </summary>
        public int DeviceInfoInterval
        {
            get { return _deviceInfoInterval; }
            set { _deviceInfoInterval = value; }
        }

        /// <summary>
        /// Store user entered password
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Device entity status
        /// </summary>
        public string DeviceEntityStatus
        {
            get { return _deviceEntityStatus; }
            set { _deviceEntityStatus = value; }
        }

        /// <summary>
        /// Store assigned device identifier 
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        /// <summary>
        /// Store assigned customer identifier
        /// </summary>
        public string CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }

        /// <summary>
        /// Store Device ID to migrate to new type
        /// </summary>
        public string NewIDType
        {
            get { return _newIDType; }
            set { _newIDType = value; }
        }
        /// <summary>
        /// HeartBeat Interval
        /// </summary>
        public int HeartBeatInterval
        {
            get { return _hearBeatInterval; }
            set { _hearBeatInterval = value; }
        }

        /// <summary>
        /// LongPoll TimeOut Interval
        /// </summary>
        public int LongPollTimeout
        {
            get { return _longPollTimeout; }
            set { _longPollTimeout = value; }
        }

        /// <summary>
        /// Device name type (Machine Name or Mac address ...)
        /// </summary>
        public Nullable<Enums.DeviceNameType> NameType
        {
            // Null means the naming rule has not been decided yet; CheckNameType fills it in once.
            get { return _nameType; }
            set { _nameType = value; }
        }

        /// <summary>
        /// Store the string value of the defined Enums.IDType 
        /// </summary>
        public string IDType
        {
            get { return _iDType; }
            set { _iDType = value; }
        }

        /// <summary>
        /// Device Name
        /// </summary>
        public string DeviceName
        {
            get 
            {
                // When the name follows the machine, the current machine name is returned and
                // _deviceName is ignored, so a renamed computer reports its new name. XML saves
                // this getter's result, so the file holds the machine name at save time.
                if (NameType == DeviceNameType.MachineName)
                {
                    return Environment.MachineName;
                }
                return _deviceName;
            }
            set { _deviceName = value; }
        }

        /// <summary>
        /// If to use https always
        /// </summary>
        public bool UseHttps
        {
            get { return _useHttps; }
            set { _useHttps = value; }
        }

        /// <summary>
        /// If to enable mailbox for a device
        /// </summary>
        public bool EnableMailbox
        {
            get { return _enableMailbox; }
            set { _enableMailbox = value; }
        }

        /// <summary>
        /// If to use UDID as deviceid
        /// </summary>
        public bool EnableUDID
        {
            get { return _enableUDID; }
            set { _enableUDID = value; }
        }

        /// <summary>
        /// Excluded from XML, so after an XML load this is always the constructor's true. The
        /// binary format still stores _enableLogging.
        /// </summary>
        [XmlIgnore]
        public bool EnableLogging
        {
            get { return _enableLogging; }
            set { _enableLogging = value; }
        }

        /// <summary>
        /// If device is visible on ui with authorized and unauthorized status 
        /// </summary>
        public bool IsApproved
        {
            get { return _isApproved; }
            set { _isApproved = value; }
        }

        /// <summary>
        /// If to use advanced com or long polling communication
        /// </summary>
        public bool UseAdvancedPolling
        {
            get { return _useAdvancedPolling; }
            set { _useAdvancedPolling = value; }
        }

        /// <summary>
        /// Location Tracking Enable/Disable
        /// </summary>
        public bool LocationTracking
        {
            get { return _locationTracking; }
            set { _locationTracking = value; }
        }

        /// <summary>
        /// Screen Roation
        /// </summary>
        public int ScreenRotation
        {
            get { return _screenRotation; }
            set { _screenRotation = value; }
        }
        /// <summary>
        /// Remote Screen Control Permission
        /// </summary>
        public RSPermission RSPermission
        {
            get { return _rsPermission; }
            set { _rsPermission = value; }
        }
        /// <summary>
        /// Remote Screen Control Quality
        /// </summary>
        public ScreenQuality Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        /// <summary>
        /// Scale Down of Phone Screen
        /// </summary>
        public int ScaleScreen
        {
            get { return _scaleScreen; }
            set { _scaleScreen = value; }
        }
        /// <summary>
        /// Interval for Device Location Detection
        /// </summary>
        public int LocationInterval
        {
            get { return _locationDetectionInterval; }
            set { _locationDetectionInterval = value; }
        }
        /// <summary>
        /// Setting Gray Scale or Rgb
        /// </summary>
        public bool Grayscale
        {
            get { return _grayscale; }
            set { _grayscale = value; }
        }

        /// <summary>
        /// Last sync date of data usage summary
        /// </summary>
        public string LastDataUsageSyncTime
        {
            get { return _lastDataUsageSyncTime; }
            set { _lastDataUsageSyncTime = value; }
        }

        /// <summary>
        /// Getter/setter for warning limit alert mail sent.
        /// </summary>
        public int WarningLimitAlertSent
        {
            get { return _warningLimitAlertSent; }
            set { _warningLimitAlertSent = value; }
        }

        /// <summary>
        /// Getter/setter for threshold limit alert mail sent.
        /// </summary>
        public int ThresholdLimitAlertSent
        {
            get { return _thresholdLimitAlertSent; }
            set { _thresholdLimitAlertSent = value; }
        }

        /// <summary>
        /// Data Usage Policy 
        /// </summary>
        public DataUsagePolicyModel DataUsagePolicy
        {
            get { return _dataUsagePolicy; }
            set { _dataUsagePolicy = value; }
        }

        /// <summary>
        /// Amt Control Configuration
        /// </summary>
        public AMTConfigurationModel AMTConfiguration
        {
            get { return _amtConfiguration; }
            set { _amtConfiguration = value; }
        }

        public bool EnableFirewallPolicy
        {
            get { return _enableFirewallPolicy; }
            set { _enableFirewallPolicy = value; }
        }

        /// <summary>
        /// To be called whenever app opens so that it will check for prev nix settings
        /// </summary>
        public void CheckSettings()
        {
            CheckNameType();
        }

        /// <summary>
        /// NameType is decided only while it is null, so a stored NameType is never re-derived.
        /// DeviceName is read while NameType is still null, so the getter returns the stored
        /// _deviceName.
        /// </summary>
        private void CheckNameType()
        {
            if (!NameType.HasValue)
            {
                var machineName = Environment.MachineName;
                // A null result leaves macAddress empty.
                var macDetails = Json.Deserialize<MacDetailsModel>(AssetTrackingInfo.GetMacAddresses());
                string macAddress = string.Empty;
                if (macDetails != null)
                {
                    macAddress = macDetails.MacAddress;
                }

                // The machine name is checked first, so a DeviceName matching both the machine
                // name and the MAC address is classed as MachineName. The static String.Equals
                // returns false rather than throwing when DeviceName is null.
                if (String.Equals(DeviceName, machineName))
                {
                    NameType = Enums.DeviceNameType.MachineName;
                }
                else if (String.Equals(DeviceName, macAddress))
                {
                    NameType = Enums.DeviceNameType.MacAddress;
                }
                else
                {
                    // Any other name, including null, is treated as set by hand.
                    NameType = Enums.DeviceNameType.Manual;
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies field values only. The copy shares the same DataUsagePolicyModel
        /// and AMTConfigurationModel instances, so changing a member of either through the copy
        /// also changes the original.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone(); 
        }
    }
}
