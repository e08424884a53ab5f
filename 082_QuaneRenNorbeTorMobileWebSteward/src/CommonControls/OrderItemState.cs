/*
 * Holds an order item's active flag and its left and right image types. It raises OnStateChanged
 * whenever one of these three properties is set to a value different from its current one.
 */
using System;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public class OrderItemState
    {
        /// <summary>
        /// New instances start active with no image on either side.
        /// </summary>
        private bool isActive = true;
        private ImageType leftImage = ImageType.None;
        private ImageType rightImage = ImageType.None;
        /// <summary>
        /// Backing delegate for OnStateChanged; the add and remove accessors only forward
        /// subscriptions to it.
        /// </summary>
        private event EventHandler onStateChanged;
        public event EventHandler OnStateChanged
        {
            add	{ this.onStateChanged += value;	}
            remove { this.onStateChanged -=	value; }
        }

        /// <summary>
        /// The null check skips raising the event when no handler is subscribed.
        /// </summary>
        private void ProceedEvent()
        {
            if (this.onStateChanged != null)
                this.onStateChanged(this, EventArgs.Empty);
        }
        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                // The event fires only on a real change, so setting true over true raises nothing,
                // and handlers already read the new value.
                bool oldValue = this.isActive;
                this.isActive = value;
                if (oldValue != value)
                    this.ProceedEvent();
            }
        }
        public ImageType LeftImage
        {
            get { return this.leftImage; }
            set
            {
                ImageType oldValue = this.leftImage;
                this.leftImage = value;
                if (oldValue != value)
                    this.ProceedEvent();
            }
        }
        public ImageType RightImage
        {
            get { return this.rightImage; }
            set
            {
                ImageType oldValue = this.rightImage;
                this.rightImage = value;
                if (oldValue != value)
                    this.ProceedEvent();
            }
        }
    }
}
