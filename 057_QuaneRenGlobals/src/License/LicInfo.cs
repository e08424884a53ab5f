/*
 * Read-only holder for a license record: the constructor stores a license number as bytes, an
 * application name and a description, and the properties hand them back unchanged.
 */
namespace QuaneRen.Globals.License
{
    public class LicInfo
    {
        private byte[] licNumber;
        private string applicationName;
        private string description; 
        
        public LicInfo(byte[] LicNumber, string ApplicationName, string Description)
        {
            this.licNumber = LicNumber;
            this.applicationName = ApplicationName;
            this.description = Description;
        }

        public byte[] LicNumber
        {
            get
            {
                // Returns the same array the constructor received rather than a copy, so changes
                // to its bytes are seen by every holder of this object.
                return this.licNumber;
            }
        }

        public string ApplicationName
        {
            get
            {
                return this.applicationName;
            }
        }

        public string Description
        {
            get 
            {
                return this.description; 
            }
        }
    }
}
