/*
 * Serializable data holder for one article on the web service side: its names, a hot key, an image
 * and two flags. ArticleMapper fills the names and both flags from the cash desk article. It does
 * not assign the hot key or the image, so those keep their defaults.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class ArticleInfo
    {
        /// <summary>
        /// String fields start as String.Empty rather than null, so readers get empty text when
        /// nothing was assigned.
        /// </summary>
        private string articleName = String.Empty;
        public string ArticleName
        {
            get { return articleName; }
            set { articleName = value; }
        }

        private string articleShortName = String.Empty;
        public string ArticleShortName
        {
            get { return articleShortName; }
            set { articleShortName = value; }
        }

        private string hotKey = String.Empty;
        public string HotKey
        {
            get { return hotKey; }
            set { hotKey = value; }
        }

        private byte[] image;
        public byte[] Image
        {
            get { return image; }
            set { image = value; }
        }

        private bool hasAntiShopliftingDevice;
        public bool HasAntiShopliftingDevice
        {
            get { return hasAntiShopliftingDevice; }
            set { hasAntiShopliftingDevice = value; }
        }

        private bool hasAgeRestriction;
        public bool HasAgeRestriction
        {
            get { return hasAgeRestriction; }
            set { hasAgeRestriction = value; }
        }
    }
}
