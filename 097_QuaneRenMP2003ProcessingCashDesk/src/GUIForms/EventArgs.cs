/*
 * Event-argument types and a form-layout record used by the GUI forms. FastKeyPressedEventArgs can
 * be changed by handlers so they can report back to whoever raised the event, while the other two
 * types can only be read.
 */
using System;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Carries one FastKey, fixed at construction, to handlers.
    /// </summary>
    public class FastKeyEventArgs : EventArgs
    {
        private FastKey key;
        public FastKeyEventArgs(FastKey key)
        {
            this.key = key;
        }
        public FastKey Key
        {
            get
            { 
                return key;
            }  
        }

    }

    public class FastKeyPressedEventArgs : EventArgs
    {
        private System.Windows.Forms.Keys key;
        /// <summary>
        /// Starts false; a handler sets it so the code that raised the event can read the result
        /// after the handlers return.
        /// </summary>
        bool isCommit = false;

        public FastKeyPressedEventArgs(System.Windows.Forms.Keys key)
        {
            this.key = key;
        }

        public System.Windows.Forms.Keys Key
        {
            get
            {
                return key;
            }
        }

        public bool IsCommit
        {
            get { return isCommit; }
            set { isCommit = value; }
        }
    }


    /// <summary>
    /// Holds a child form's location, size, level and owning BaseView, with no setters. A default
    /// instance has a null Owner and a zero Level.
    /// </summary>
    public struct MPFormInfo
    {
        private System.Drawing.Point childLocation;
        private System.Drawing.Size childSize;
        private int level;
        private BaseView owner;

        public MPFormInfo(System.Drawing.Point childLocation, System.Drawing.Size childSize,int level, BaseView owner)
        {
            this.childLocation = childLocation;
            this.childSize = childSize;
            this.level = level;
            this.owner = owner;
        }

        public System.Drawing.Point ChildLocation
        {
            get
            {
                return childLocation;
            }
        
        }
        public System.Drawing.Size ChildSize
        {
            get
            {
                return childSize;
            }
        }
        public int Level 
        {
            get
            {
                return level;
            }
        }
        public BaseView Owner { get { return owner; } }
    }
}
