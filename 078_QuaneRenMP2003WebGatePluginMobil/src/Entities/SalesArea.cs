namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Class describes a sales area.
    /// </summary>
    public class SalesArea
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SalesArea"/> class.
        /// </summary>
        /// <param name="sareaID">The sales area id.</param>
        public SalesArea(int sareaID)
        {
            // The id is fixed when the object is built; the name and address are filled in
            // afterwards.
            this.sareaID = sareaID;
        }

        private readonly int sareaID;
        /// <summary>
        /// Name and Address start empty rather than null, but the setters accept null.
        /// </summary>
        private string name = string.Empty;
        private string address = string.Empty;

        /// <summary>
        /// Gets the sales area id.
        /// </summary>
        public int SAreaID
        {
            get
            {
                return sareaID;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }
    }
}
