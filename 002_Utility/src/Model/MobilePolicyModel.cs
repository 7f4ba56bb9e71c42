/*
 * Holds a mobile data-usage policy that XmlSerializer reads and writes under the MobilePolicy
 * root. Every setting is a plain bool or string property backed by a private field. Numbers, units
 * and dates stay as text in the stored form. The XmlIgnore properties at the end turn that text
 * into ints, a DateTime or byte counts each time they are read, with no caching. Warning and
 * threshold are parallel tiers, each with its own limit, unit, alert, block and job fields. The
 * computed properties read one another, so DataUsageCycle decides which of the two day readers
 * returns a value.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using Utility.Enums;

namespace Utility.Model
{
    [Serializable]
    [XmlRoot("MobilePolicy")]
    public class MobilePolicyModel
    {
		private bool enableDataUsage;

		private string dataUsageCycle;

		private string dataUsageCycleDay;

		private string customNoOfDays;

		private bool warning;

		private string warningLimit;

		private string warningLimitType;

		private bool threshold;

		private string thresholdLimit;

		private string thresholdLimitType;

		private bool alertToMDM;

		private bool alertToDevice;

		private bool alertToEmail;

		private string emailAddress;

		private string warningEmailAddress;

		private bool warningAlertToEmail;

		private bool warningAlertToDevice;

		private bool warningBlockDataUsage;

		private bool thresholdBlockDataUsage;

		private bool warningAlertToMDM;

		private bool warningBlockDataProfile;

		private bool blockDataProfile;

		private bool applyJobWarning;

		private bool applyJobThreshold;

		private string applyJobIdWarning;

		private string applyJobIdThreshold;

		/// <summary>
		/// EnableDataUsage starts true. XmlSerializer calls this constructor and then sets only the
		/// elements present in the document, so a policy without an EnableDataUsage element stays
		/// enabled.
		/// </summary>
		public MobilePolicyModel()
		{
			EnableDataUsage = true;
		}

		public bool EnableDataUsage
		{
			get => enableDataUsage; 
            set => enableDataUsage = value;
        }

		public string DataUsageCycle
		{
			get => dataUsageCycle; 
            set => dataUsageCycle = value;
        }

		public string DataUsageCycleDay
		{
			get => dataUsageCycleDay; 
            set => dataUsageCycleDay = value;
        }

		public string CustomNoOfDays
		{
			get => customNoOfDays; 
            set => customNoOfDays = value;
        }

		public bool Warning
		{
			get => warning; 
            set => warning = value;
        }

		public string WarningLimit
		{
			get => warningLimit; 
            set => warningLimit = value;
        }

		public string WarningLimitType
		{
			get => warningLimitType; 
            set => warningLimitType = value;
        }

		public bool Threshold
		{
			get => threshold; 
            set => threshold = value;
        }

		public string ThresholdLimit
		{
			get => thresholdLimit; 
            set => thresholdLimit = value;
        }

		public string ThresholdLimitType
		{
			get => thresholdLimitType; 
            set => thresholdLimitType = value;
        }


        public bool AlertToMDM
        {
            get => alertToMDM;
            set => alertToMDM = value;
        }

        public bool AlertToDevice
        {
            get => alertToDevice;
            set => alertToDevice = value;
        }

        public bool AlertToEmail
        {
            get => alertToEmail;
            set => alertToEmail = value;
        }

        public string EmailAddress
        {
            get => emailAddress;
            set => emailAddress = value;
        }

        public string WarningEmailAddress
        {
            get => warningEmailAddress;
            set => warningEmailAddress = value;
        }

        public bool WarningAlertToEmail
        {
            get => warningAlertToEmail;
            set => warningAlertToEmail = value;
        }

        public bool WarningAlertToDevice
        {
            get => warningAlertToDevice;
            set => warningAlertToDevice = value;
        }

        public bool WarningBlockDataUsage
        {
            get => warningBlockDataUsage; 
            set => warningBlockDataUsage = value;
        }

        public bool ThresholdBlockDataUsage
        {
            get => thresholdBlockDataUsage;
            set => thresholdBlockDataUsage = value;
        }

        public bool WarningAlertToMDM
        {
            get => warningAlertToMDM;
            set => warningAlertToMDM = value;
        }

        public bool WarningBlockDataProfile
        {
            get => warningBlockDataProfile;
            set => warningBlockDataProfile = value;
        }

        public bool BlockDataProfile
        {
            get => blockDataProfile;
            set => blockDataProfile = value;
        }

        public bool ApplyJobWarning
        {
            get => applyJobWarning;
            set => applyJobWarning = value;
        }

        public bool ApplyJobThreshold
        {
            get => applyJobThreshold;
            set => applyJobThreshold = value;
        }

        public string ApplyJobIdWarning
        {
            get => applyJobIdWarning;
            set => applyJobIdWarning = value;
        }

        public string ApplyJobIdThreshold
        {
            get => applyJobIdThreshold;
            set => applyJobIdThreshold = value;
        }

        /// <summary>
        /// Null, empty or whitespace text gives -1, but non-numeric text gives 0, because
        /// int.TryParse sets its out value to 0 on failure. Examples: "" gives -1, "abc" gives 0
        /// and "3" gives 3. The next three properties follow the same pattern, and int.TryParse
        /// uses the current culture.
        /// </summary>
        [XmlIgnore]
        public int DataUsageCycleProp 
        {
            get
            {
                int result = -1;
                if (!string.IsNullOrWhiteSpace(DataUsageCycle))
                {
                    int.TryParse(DataUsageCycle, out result);
                }
                return result;
            } 
        }

        /// <summary>
        /// Same -1 for blank and 0 for unparseable rule as DataUsageCycleProp, applied to
        /// CustomNoOfDays.
        /// </summary>
        [XmlIgnore]
        public int CustomNoOfDaysProp
        {
            get
            {
                int result = -1;
                if (!string.IsNullOrWhiteSpace(CustomNoOfDays))
                {
                    int.TryParse(CustomNoOfDays, out result);
                }
                return result;
            }
        }
        /// <summary>
        /// Read by WarningLimitProp, where only 2 and 3 lead to a non-zero byte count; -1 or any
        /// other value there yields 0.
        /// </summary>
        [XmlIgnore]
        public int WarningLimitTypeProp
        {
            get
            {
                int result = -1;
                if (!string.IsNullOrWhiteSpace(WarningLimitType))
                {
                    int.TryParse(WarningLimitType, out result);
                }
                return result;
            }
        }
        /// <summary>
        /// Read by ThresholdLimitProp with the same meaning of 2 and 3 as WarningLimitTypeProp.
        /// </summary>
        [XmlIgnore]
        public int ThresholdLimitTypeProp
        {
            get
            {
                int result = -1;
                if (!string.IsNullOrWhiteSpace(ThresholdLimitType))
                {
                    int.TryParse(ThresholdLimitType, out result);
                }
                return result;
            }
        }
        /// <summary>
        /// Defaults to 0 and parses DataUsageCycleDay only when the cycle is 0 or 1. For cycle 3
        /// the same text is a date, read by DataUsageCycleDayCustom instead. Examples: cycle "1"
        /// with day "15" gives 15, cycle "3" with day "15" gives 0, and an unparseable day gives 0.
        /// DataUsageCycleProp is parsed twice on each read.
        /// </summary>
        [XmlIgnore]
        public int DataUsageCycleDayProp
        {
            get
            {
                int result = 0;
                if (DataUsageCycleProp == 0 || DataUsageCycleProp == 1)
                {
                    if (!string.IsNullOrWhiteSpace(DataUsageCycleDay))
                    {
                        int.TryParse(DataUsageCycleDay, out result);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// DataUsageCycleDay is read only when the cycle is 3, as an exact
        /// day/month/four-digit-year string in the invariant culture. Any other cycle, blank text
        /// or text in another format leaves DateTime.MinValue, which TryParseExact also writes on
        /// failure.
        /// </summary>
        [XmlIgnore]
        public DateTime DataUsageCycleDayCustom
        {
            get
            {
                DateTime result = DateTime.MinValue;
                if (DataUsageCycleProp == 3)
                {
                    if (!string.IsNullOrWhiteSpace(DataUsageCycleDay))
                    {
                        DateTime.TryParseExact(DataUsageCycleDay, "dd/MM/yyyy",
                                                CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns a byte count from WarningLimit scaled by WarningLimitTypeProp: 2 passes the
        /// number to UtilityClass.ConvertToBytes as MB, and 3 passes it as GB. Any other type, or a
        /// blank limit, returns 0. Text that double.TryParse rejects is converted as 0; it parses
        /// with the current culture, so the decimal separator depends on the machine. Example:
        /// limit "2" with type "3" calls ConvertToBytes(2, GB).
        /// </summary>
        [XmlIgnore]
        public long WarningLimitProp
        {
            get
            {
                double limitAmount = 0;
                if (!string.IsNullOrWhiteSpace(WarningLimit))
                {
                    double.TryParse(WarningLimit, out limitAmount);
                    if (WarningLimitTypeProp == 2)
                    {
                        return UtilityClass.ConvertToBytes(limitAmount, DataUnit.MB);
                    }
                    else if (WarningLimitTypeProp == 3)
                    {
                        return UtilityClass.ConvertToBytes(limitAmount, DataUnit.GB);
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Threshold counterpart of WarningLimitProp, with the same unit codes 2 and 3 and the same
        /// 0 fallbacks.
        /// </summary>
        [XmlIgnore]
        public long ThresholdLimitProp
        {
            get
            {
                double limitAmount = 0;
                if (!string.IsNullOrWhiteSpace(ThresholdLimit))
                {
                    double.TryParse(ThresholdLimit, out limitAmount);
                    if (ThresholdLimitTypeProp == 2)
                    {
                        return UtilityClass.ConvertToBytes(limitAmount, DataUnit.MB);
                    }
                    else if (ThresholdLimitTypeProp == 3)
                    {
                        return UtilityClass.ConvertToBytes(limitAmount, DataUnit.GB);
                    }
                }
                return 0;
            }
        }
    }
}
