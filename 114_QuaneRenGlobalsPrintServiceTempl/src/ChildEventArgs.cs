/*
 * Event data carrying the one TemplateItem child that the event concerns. It is fixed at
 * construction and read-only.
 */
using System;

namespace QuaneRen.Globals.PrintService.Templates
{
    public class ChildEventArgs : EventArgs
    {
        TemplateItem child;

        public TemplateItem Child
        {
            get
            {
                return child;
            }
        }

        public ChildEventArgs(TemplateItem child)
        {
            this.child = child;
        }
    }
}
