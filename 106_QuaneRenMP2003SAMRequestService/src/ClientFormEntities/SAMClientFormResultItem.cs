/*
 * Holds one answer within a client-form result: the item id, an optional value, the delete flag
 * and the update number. Equals and GetHashCode use only the item id, while EqualsByContent
 * compares all four fields. Clone creates an instance through the private parameterless
 * constructor and fills it with CloneTo.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using System;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormEntities
{
    /// <summary>
    /// Представляет данные об ответе клиента на одну из вопросов/секций анкеты.
    /// </summary>
    [Serializable]
    public class SAMClientFormResultItem : IClonableTo<SAMClientFormResultItem>, ICloneable, IEquatableByContent<SAMClientFormResultItem>
    {

        /// <summary>
        /// Only Clone uses this constructor, as an empty target for CloneTo.
        /// </summary>
        private SAMClientFormResultItem()
        { }

        public SAMClientFormResultItem(int itemId,
            string itemValue,
            int delflag,
            int updateNumber)
        {
            this.itemId = itemId;
            this.itemValue = itemValue;
            this.delflag = delflag;
            this.updateNumber = updateNumber;
        }

        public int ItemId
        {
            get { return itemId; }
        }

        public string ItemValue
        {
            get { return itemValue; }
        }

        public int Delflag
        {
            get { return delflag; }
        }

        public int UpdateNumber
        {
            get { return updateNumber; }
        }


        #region Equality Members


        public override bool Equals(object obj)
        {
            SAMClientFormResultItem item = obj as SAMClientFormResultItem;
            if (item == null)
                return false;

            // Only itemId decides equality, so two answers with the same id but different values
            // are Equal.
            return item.itemId == this.ItemId;
        }

        public override int GetHashCode()
        {
            // Hashes the item id alone, which matches Equals.
            return itemId.GetHashCode();
        }

        #endregion
        #region IClonableTo<SAMClientFormResultItem> Members

        /// <summary>
        /// Копирует все поля текущего объекта в указанный объект.
        /// </summary>
        /// <param name="target"></param>
        public void CloneTo(SAMClientFormResultItem target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            target.itemId = itemId;
            // The string is assigned directly; strings are immutable, so the clone's value cannot
            // be changed through the source.
            target.itemValue = itemValue;
            target.delflag = delflag;
            target.updateNumber = updateNumber;
        }

        #endregion
        #region ICloneable Members

        public object Clone()
        {
            SAMClientFormResultItem result = new SAMClientFormResultItem();
            CloneTo(result);
            return result;
        }

        #endregion
        #region IEquatableByContent<SAMClientFormResultItem> Members

        /// <summary>
        /// Проверяет эквивалентность объектов на основании их содержимого.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public bool EqualsByContent(SAMClientFormResultItem target)
        {
            if (target == null)
                return false;

            // String == compares by value, and two null values compare equal.
            return target.itemId == itemId &&
                target.itemValue == itemValue &&
                target.delflag == delflag &&
                target.updateNumber == updateNumber;
        }

        #endregion

        #region Private Fields

        private int itemId;

        private string itemValue;

        private int delflag;

        private int updateNumber;

        #endregion
    }
}
