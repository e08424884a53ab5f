using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// One message for a cash desk message subsystem: a text template (see TextMaskParser) and the
    /// tag values to put into it.
    /// </summary>
    [Serializable]
    public class MessageInfo
    {
        private string mask;
        private Dictionary<string, string> tags;

        public MessageInfo(string mask) : this(mask, new Dictionary<string, string>())
        {
        }

        public MessageInfo(string mask, Dictionary<string, string> tags)
        {
            this.mask = mask;
            this.tags = tags;
        }

        public string Mask
        {
            get { return mask; }
        }

        public Dictionary<string, string> Tags
        {
            get { return tags; }
        }
    }
}
