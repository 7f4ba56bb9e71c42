/*
 * Plain mutable holder for five strings: username, display name, email, customer ID and device ID.
 * There is no validation, and every property stays null until it is set.
 */
namespace Utility.Model
{
    public class OAuthModel
    {
        private string username;

        private string displayName;

        private string email;

        private string customerID;

        private string deviceID;

        public string Username
        {
            get => username; 
            set => username = value;
        }

        public string DisplayName
        {
            get => displayName; 
            set => displayName = value;
        }

        public string Email
        {
            get => email; 
            set => email = value;
        }

        public string CustomerID
        {
            get => customerID; 
            set => customerID = value;
        }

        public string DeviceID
        {
            get => deviceID; 
            set => deviceID = value;
        }
    }
}
