using Utility.Enums;

namespace Utility
{
    public static class UtilityClass
    {
        /// <summary>
        /// Converts megabytes or gigabytes to bytes: 1 MB = 1024 x 1024 bytes, 1 GB = 1024 MB.
        /// </summary>
        public static long ConvertToBytes(double amount, DataUnit unit)
        {
            double bytes = amount * 1024 * 1024;
            if (unit == DataUnit.GB)
            {
                bytes *= 1024;
            }
            return (long)bytes;
        }
    }
}
