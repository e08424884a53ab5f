using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - официант
    /// </summary>
    public class Steward : DeletableEntity<Steward>
    {
        #region POLA
        private StewardPrimaryKey primaryKey;
        private int groupId;
        private string name;
        private string password;
        private bool isDisabled;
        private int updateNumber;
        #endregion

        private Steward(): base(){}

        /// <summary>
        /// создаёт официанта
        /// </summary>
        /// <param name="eStewardId">код официанта</param>
        /// <param name="eGroupId">код группы</param>
        /// <param name="eName">имя</param>
        /// <param name="ePassword">пароль</param>
        /// <param name="eIsDisabled">признак блокировки</param>
        /// <param name="eUpdateNumber">номер обновления</param>
        /// <param name="eDelflag">признак удаления</param>
        public Steward(int eStewardId, int eGroupId, string eName, string ePassword, bool eIsDisabled, int eUpdateNumber, bool eDelflag)
        {
            // The key is built before IsDeleted is set below, since that setter notifies and
            // listeners may read the key.
            this.primaryKey = new StewardPrimaryKey(eStewardId);
            this.groupId = eGroupId;
            this.name = eName;
            this.password = ePassword;
            this.isDisabled = eIsDisabled;
            this.updateNumber = eUpdateNumber;
            // Goes through the property, so a freshly built steward is notified and marked Changed
            // right away.
            this.IsDeleted = eDelflag;
        }

        #region properties
        /// <summary>
        /// первичный ключ официанта
        /// </summary>
        public StewardPrimaryKey StewardPrimaryKey
        {
            get { return primaryKey; }
        }

        /// <summary>
        /// код группы
        /// </summary>
        public int GroupId
        {
            get { return groupId; }
        }

        /// <summary>
        /// имя
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// пароль
        /// </summary>
        public string Password
        {
            get { return password; }
        }

        /// <summary>
        /// признак блокировки
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
        }

        /// <summary>
        /// номер обновления
        /// </summary>
        public int UpdateNumber
        {
            get { return updateNumber; }
        }
        #endregion

        /// <summary>
        /// первичный ключ
        /// </summary>
        public override PrimaryKey PrimaryKey
        {
            get { return primaryKey; }
        }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public override Steward Clone()
        {
            Steward copy = new Steward();
            this.CloneTo(copy);
            return copy;
        }

        /// <summary>
        /// сравнение по содержанию
        /// </summary>
        /// <param name="target">экземпляр для сравнения</param>
        /// <returns>результат сравнения</returns>
        public override bool EqualsByContent(Steward target)
        {
            if (target == null) return false;

            // Key and update number are left out, so two stewards differing only in those count as
            // equal.
            return target.groupId == groupId
                && target.name == name
                && target.password == password
                && target.isDisabled == isDisabled;
        }

        /// <summary>
        /// клонирует сущьность в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public override void CloneTo(Steward target)
        {
            if (target == null) throw new ArgumentNullException("target");
            // The key is cloned so the copy owns its own key.
            target.primaryKey = primaryKey.Clone();
            target.groupId = groupId;
            target.name = name;
            target.password = password;
            target.isDisabled = isDisabled;
            target.updateNumber = updateNumber;
            // The base call comes last so its notification covers all copied fields.
            base.CloneTo(target);
        }
    }
}
