/*
 * Common base for order-line user controls: it holds the ordered pack being shown and an
 * OrderItemState with left and right icon choices, and turns them into images and a click event.
 * Initialize must be called first; it stores the pack, loads a pack display control and passes it
 * to the subclass through AddPackControl. The Set...StateImage methods read the pack's flags and
 * write icon types into the state. Each OnStateChanged raised by the state calls the subclass's
 * SetState, which redraws through SetImageState.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public abstract class OrderItemBaseControl : UserControl
    {
        protected OrderItemState state;
        protected OrderedArticlePack orderItem;

        public OrderItemBaseControl()
        {
            // The subscription is made once per instance, so every state change raised after
            // construction redraws the control through the subclass's SetState.
            state = new OrderItemState();
            state.OnStateChanged += state_OnStateChanged;
        }

        #region ControlLogic
        protected abstract void AddPackControl(OrderedArticlePackControl packControl);

        protected abstract void SetState();

        #endregion
        #region PublicEvents

        private event EventHandler<OrderItemControlEventArgs> onClick;
        /// <summary>
        /// Explicit accessors over a private field let subclasses test for subscribers and raise
        /// the event through HasOnClickSubscribers and ProceedEvent.
        /// </summary>
        public event EventHandler<OrderItemControlEventArgs> OnClick
        {
            add { onClick += value; }
            remove { onClick -= value; }
        }

        #endregion
        #region PublicProperties

        public OrderItemState State
        {
            get { return state; }
        }

        #endregion
        #region PublicMethods

        public void Initialize(OrderedArticlePack orderItem)
        {
            // A null pack is rejected here because the Set...StateImage methods dereference
            // orderItem, and subclass click handlers pass it to OrderItemControlEventArgs, which
            // also rejects null.
            if (orderItem == null)
                throw new ArgumentNullException("orderItem");

            this.orderItem = orderItem;
            OrderedArticlePackControl packControl = (OrderedArticlePackControl)LoadControl(UrlHelper.OrderedArticlePackControl);
            packControl.SetOrderedPack(orderItem);
            AddPackControl(packControl);
        }

        public void SetItemServedStateImage()
        {
            // Plain items only touch the left icon: an arrow when served, none otherwise, and the
            // right icon keeps whatever it had. Tariffication items get the time icon on the right
            // and a left icon chosen by status.
            if (!orderItem.IsTariffication)
                state.LeftImage = orderItem.ItemWasServedUp ? ImageType.ArrowRight : ImageType.None;
            else
            {
                state.RightImage = ImageType.Time;
                switch (orderItem.TarifficationStatus)
                {
                    case SimpleReceiptItem.ReceiptItemTarifficationStatus.Continued:
                        state.LeftImage = ImageType.Configuration3;
                        break;
                    case SimpleReceiptItem.ReceiptItemTarifficationStatus.NotStarted:
                        state.LeftImage = ImageType.Start;
                        break;
                    case SimpleReceiptItem.ReceiptItemTarifficationStatus.Paused:
                        state.LeftImage = ImageType.Pause;
                        break;
                    case SimpleReceiptItem.ReceiptItemTarifficationStatus.Completed:
                        state.LeftImage = ImageType.Stop;
                        break;
                    // Any status not listed above shows the delete icon.
                    default:
                        state.LeftImage = ImageType.Delete;
                        break;
                }
            }
        }

        public void SetItemFirstSavedStateImage(bool leftImage)
        {
            ImageType imageType;
            if (orderItem.IsFirstSaved)
                imageType = ImageType.Edit;
            else
                imageType = ImageType.Add;

            // Example: a first-saved item with leftImage false puts Edit on the right.
            if (leftImage)
                state.LeftImage = imageType;
            else
                state.RightImage = imageType;

            // This runs last, so for a tariffication item the time icon overwrites an Edit or Add
            // just placed on the right; with leftImage true both icons survive.
            if (orderItem.IsTariffication)
                state.RightImage = ImageType.Time;
        }

        public void SetItemSavedStateImage(bool leftImage)
        {
            ImageType imageType;
            // Unsaved items get a check icon and saved ones none, on the chosen side.
            if (!orderItem.IsSaved)
                imageType = ImageType.Check;
            else
                imageType = ImageType.None;

            if (leftImage)
                state.LeftImage = imageType;
            else
                state.RightImage = imageType;
        }
        #endregion
        #region WorkingMethodsAndProperties

        protected bool HasOnClickSubscribers
        {
            get { return onClick != null; }
        }

        protected void ProceedEvent(object sender, OrderItemControlEventArgs e)
        {
            // Handlers receive this control as sender, whatever sender the caller passed; with no
            // subscribers the call does nothing.
            if (onClick != null)
                onClick(this, e);
        }

        protected void SetImageState(Image image, ImageType imageType)
        {
            // Visible is reset to true first so that an image hidden on an earlier redraw
            // reappears once it gets a real icon type; None and unknown types hide it again.
            image.Visible = true;
            switch (imageType)
            {
                case ImageType.None:
                    image.Visible = false;
                    break;
                case ImageType.Check:
                    // Each case picks between an active and an inactive image URL by
                    // state.IsActive, so toggling IsActive changes the look of every icon on the
                    // next SetState.
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.SymbolCheck16x16 : UrlImagesHelper.SymbolCheck16x16Inactive;
                    break;
                case ImageType.Delete:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.SymbolRestricted16x16 : UrlImagesHelper.SymbolDelete16x16Inactive;
                    break;
                case ImageType.Edit:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.SymbolEdit16x16 : UrlImagesHelper.SymbolEdit16x16Inactive;
                    break;
                case ImageType.Start:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.Start16x16 : UrlImagesHelper.Start16x16Inactive;
                    break;
                case ImageType.Stop:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.Stop16x16 : UrlImagesHelper.Stop16x16Inactive;
                    break;
                case ImageType.Pause:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.Pause16x16 : UrlImagesHelper.Pause16x16Inactive;
                    break;
                case ImageType.Add:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.SymbolAdd16x16 : UrlImagesHelper.SymbolAdd16x16Inactive;
                    break;
                case ImageType.Time:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.Time16x16 : UrlImagesHelper.Time16x16Inactive;
                    break;
                case ImageType.Configuration3:
                    image.ImageUrl = state.IsActive ? UrlImagesHelper.SymbolConfiguration3_16x16 : UrlImagesHelper.SymbolConfiguration3_16x16Inactive;
                    break;
                default :
                    image.Visible = false;
                    break;
            }
        }
        private void state_OnStateChanged(object sender, EventArgs e)
        {
            SetState();
        }
        #endregion
    }
}
