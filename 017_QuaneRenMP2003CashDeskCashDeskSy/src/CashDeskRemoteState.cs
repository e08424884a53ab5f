/*
 * Pairs a form name with its message form details in one object that can be serialized.
 */
using System;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
    /// <summary>
    /// Serializing an instance with a non-null MessageFormInfo also requires that type to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class CashDeskRemoteState
    {
        private string formName;
        public string FormName
        {
            get { return formName; }
            set { formName = value; }
        }

        private MessageFormInfo messageFormInfo;
        public MessageFormInfo MessageFormInfo
        {
            get { return messageFormInfo; }
            set { messageFormInfo = value; }
        }

    }
}
