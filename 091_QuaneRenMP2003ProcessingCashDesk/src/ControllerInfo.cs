/*
 * Holds display metadata for a controller: a name, a description, a large image, a small image and
 * a FastKey. All of them are plain get/set properties with no validation.
 */
using System.Drawing;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public class ControllerInfo
    {
        /// <summary>
        /// Name and description start as empty strings rather than null, so readers need no null
        /// check until someone assigns null. The images and FastKey start null.
        /// </summary>
        private string name = string.Empty;
        private string description = string.Empty;
        private Image picture;
        private Image smallPicture;
        private FastKey fastKey;

        public FastKey FastKey
        {
            get { return fastKey; }
            set { fastKey = value; }
        }

        public Image Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        public Image SmallPicture
        {
            get { return smallPicture; }
            set { smallPicture = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
