/*
 * Event data carrying a FormResult value. The constructor sets it once, and the read-only
 * FormResult property returns it.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public class FormResultEventArgs : EventArgs
    {
        private FormResult formResult;

        public FormResultEventArgs(FormResult formResult)
        {
            this.formResult = formResult;
        }

        public FormResult FormResult
        {
            get { return formResult; }
        }
    }
}
