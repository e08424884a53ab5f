/*
 * Pairs a content controller with the control made for it. Equality and hash code depend only on
 * the controller, so two items wrapping the same controller match in lookups whatever their
 * controls are. The controller is required at construction and cannot change afterwards, and
 * Control stays null until it is assigned.
 */
using System;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.ContentManagment
{
    class ContentManagerItem
    {
        IContentController contentController;
        Control control;

        public ContentManagerItem(IContentController contentController)
        {
            if (contentController == null)
                throw new ArgumentNullException("contentController");

            this.contentController = contentController;
        }

        public IContentController ContentController
        {
            get
            {
                return contentController;
            }
        }

        public Control Control
        {
            get
            {
                return control;
            }
            set
            {
                // A control can be replaced but never cleared back to null.
                if (value == null)
                    throw new ArgumentNullException();

                control = value;
            }
        }

        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a subclass never equals an instance of
            // this class.
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            ContentManagerItem pObj = (ContentManagerItem)obj;
            return this.contentController.Equals(pObj.contentController);
        }

        public override int GetHashCode()
        {
            return contentController.GetHashCode();
        }
    }
}
