/*
 * Form item that adds an order number, item text and mandatory flag to the ids and value held by
 * ClientFormItemBase. Cloning copies the base fields through base.CloneTo and then copies its own
 * three.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities
{
    [Serializable]
    public class ClientFormItem : ClientFormItemBase, ICloneable
    {
        private int orderNum;
        private string formItem;
        private bool isMandatory;
        /// <summary>
        /// Used by Clone to get an empty target that CloneTo then fills.
        /// </summary>
        public ClientFormItem() { }
        /// <summary>
        /// Takes the ids and value from baseItem, as CreateItemFromRow does; a null baseItem throws
        /// NullReferenceException when its properties are read.
        /// </summary>
        public ClientFormItem(ClientFormItemBase baseItem, int orderNum, string formItem, bool isMandatory)
            : this(baseItem.ClientId, baseItem.ClientFormId, baseItem.ClientFormItemId, orderNum, formItem, isMandatory, baseItem.Value) { }
        public ClientFormItem(int clientId, int clientFormId, int clientFormItemId, int orderNum, string formItem, bool isMandatory, string value):base(clientId,clientFormId,clientFormItemId,value)
        {
            this.orderNum = orderNum;
            this.formItem = formItem;
            this.isMandatory = isMandatory;
        }

        #region IclientFormItem Members

        public int OrderNum
        {
            get { return orderNum; }
        }

        public string FormItem
        {
            get { return formItem; }
        }

        public bool IsMandatory
        {
            get { return isMandatory; }
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// Копирует текущий объект в целевой объект указанного типа
        /// </summary>
        /// <param name="target">Целевой объект</param>
        public void CloneTo(ClientFormItem target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            base.CloneTo(target);
            target.orderNum = this.orderNum;
            target.formItem = this.formItem;
            target.isMandatory = this.isMandatory;

        }

        /// <summary>
        /// Overrides the base Clone, so cloning through a ClientFormItemBase reference still yields
        /// a ClientFormItem with all seven fields copied.
        /// </summary>
        public override object Clone()
        {
            ClientFormItem result = new ClientFormItem();
            this.CloneTo(result);
            return result;
        }

        #endregion
    }
}
