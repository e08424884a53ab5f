/*
 * Holds one client-form result: its three-part key, the form id, an optional client id, the
 * expected item count, the fill time, the delete flag, the update number and the answer items.
 * Identity (Equals and GetHashCode) uses only the key, while EqualsByContent compares every field
 * and then the items. Cloning copies all fields into a fresh instance and hands the items to the
 * collection's own CloneTo. IsInIntegralState compares the declared item count with the number of
 * items actually held.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormEntities
{
    /// <summary>
    /// Представляет данные об анкете клиентской части SAM.
    /// Является агрегатным корнем.
    /// </summary>
    [Serializable]
    public class SAMClientFormResult : IClonableTo<SAMClientFormResult>, ICloneable, IEquatableByContent<SAMClientFormResult>
    {
        /// <summary>
        /// Only Clone uses this constructor. It sets up an empty items collection because CloneTo
        /// copies into target.items and would otherwise find no collection there.
        /// </summary>
        protected SAMClientFormResult()
        {
            items = new SAMClientFormResultItemCollection(new SAMClientFormResultItem[0]);
        }

        public SAMClientFormResult(int sAreaId, 
            int systemId, 
            int clientFormResultId, 
            int clientFormId,
            int? clientId,
            int itemsCount,
            DateTime fillTime,
            int delflag, 
            int updateNumber, 
            IEnumerable<SAMClientFormResultItem> items)
        {
            if(items == null)
                throw new ArgumentNullException("items");

            this.sAreaId = sAreaId;
            this.systemId = systemId;
            this.clientFormResultId = clientFormResultId;
            this.clientFormId = clientFormId;
            this.clientId = clientId;
            this.itemsCount = itemsCount;
            this.fillTime = fillTime;
            this.delflag = delflag;
            this.updateNumber = updateNumber;
            // The items are wrapped in a new SAMClientFormResultItemCollection; a null sequence is
            // rejected above.
            this.items = new SAMClientFormResultItemCollection(items);
        }

        /// <summary>
        /// Возращает значение, указывающее на то, что заявка содержит тот набор
        /// данных, который означен случимым.
        /// </summary>
        public bool IsInIntegralState
        {
            get
            {
                // Compares counts only, not content. Example: ItemsCount 5 with 3 loaded items
                // gives false; 5 with 5 gives true.
                return itemsCount == items.Count;
            }
        }

        public int SAreaId
        {
            get { return sAreaId; }
        }

        public int SystemId
        {
            get { return systemId; }
        }

        public int ClientFormResultId
        {
            get { return clientFormResultId; }
        }

        public int ClientFormId
        {
            get { return clientFormId; }
        }

        public int? ClientId
        {
            get { return clientId; }
        }

        public int ItemsCount
        {
            get { return itemsCount; }
        }

        public DateTime FillTime
        {
            get { return fillTime; }
        }

        public int Delflag
        {
            get { return delflag; }
        }

        public int UpdateNumber
        {
            get { return updateNumber; }
        }

        public SAMClientFormResultItemCollection Items
        {
            get { return items; }
        }

        #region Equality Members


        public override bool Equals(object obj)
        {
            SAMClientFormResult sam = obj as SAMClientFormResult;
            if (sam == null)
                return false;

            // Two results are equal when sAreaId, systemId and clientFormResultId all match, even
            // if other fields or items differ.
            return sAreaId == sam.sAreaId && systemId == sam.systemId && clientFormResultId == sam.clientFormResultId;
        }

        public override int GetHashCode()
        {
            // Combines the key parts with bitwise AND. Because only key fields are used, objects
            // that are equal under Equals always get the same hash.
            return sAreaId.GetHashCode() & systemId.GetHashCode() & clientFormResultId.GetHashCode();
        }

        #endregion
        #region IClonableTo<SAMClientFormResult> Members

        /// <summary>
        /// Копирует все поля текущего объекта в указанный объект.
        /// </summary>
        /// <param name="target"></param>
        public void CloneTo(SAMClientFormResult target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            target.sAreaId = sAreaId;
            target.systemId = systemId;
            target.clientFormResultId = clientFormResultId;
            target.clientFormId = clientFormId;
            target.clientId = clientId;
            target.itemsCount = itemsCount;
            target.fillTime = fillTime;
            target.delflag = delflag;
            target.updateNumber = updateNumber;
            // The scalar fields are assigned directly, while the items are copied through the
            // collection's CloneTo into the target's existing collection.
            items.CloneTo(target.items);
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// Создает новый объект, являющийся копией текущего экземпляра.
        /// </summary>
        /// <returns>Новый объект, являющийся копией этого экземпляра.</returns>
        public virtual object Clone()
        {
            SAMClientFormResult result = new SAMClientFormResult();
            this.CloneTo(result);
            return result;
        }

        #endregion
        #region IEquatableByContent<SAMClientFormResult> Members

        /// <summary>
        /// Проверяет эквивалентность объектов на основании их содержимого.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public bool EqualsByContent(SAMClientFormResult target)
        {
            if (target == null)
                return false;

            // All nine scalar fields must match before the items are compared; the nullable
            // clientId counts as equal when both values are null.
            if (target.sAreaId == sAreaId &&
                target.systemId == systemId &&
                target.clientFormResultId == clientFormResultId &&
                target.clientFormId == clientFormId &&
                target.clientId == clientId &&
                target.itemsCount == itemsCount &&
                target.fillTime == fillTime &&
                target.delflag == delflag &&
                target.updateNumber == updateNumber)
            {
                // The item comparison is left to the collection's EqualsByContent.
                return items.EqualsByContent(target.items);
            }

            return false;
        }

        #endregion

        #region Private Fields

        private int sAreaId;

        private int systemId;

        private int clientFormResultId;

        private int clientFormId;

        private int? clientId;

        private int itemsCount;

        private DateTime fillTime;

        private int delflag;

        private int updateNumber;

        private SAMClientFormResultItemCollection items;

        #endregion
    }
}
