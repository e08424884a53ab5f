using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - стол
    /// </summary>
    public class Table : DeletableEntity<Table>
    {
        #region POLA
        private TablePrimaryKey primaryKey;
        private string name;
        private TableState state;
        private int updateNumber;
        private int? tarifArtId;
        #endregion

        private Table(): base(){}

        /// <summary>
        /// создаёт стол
        /// </summary>
        /// <param name="tableId">код стола</param>
        /// <param name="hallId">код зала</param>
        /// <param name="name">название</param>
        /// <param name="state">состояние стола</param>
        /// <param name="updateNumber">номер обновления</param>
        /// <param name="delflag">признак удаления</param>
        /// <param name="tarifArtId">код номенклатуры тарификации</param>
        public Table(int tableId, int hallId, string name, TableState state, int updateNumber, bool delflag, Nullable<int> tarifArtId)
        {
            // The exception names the parameter as "eName", not "name".
            if (name == null) throw new ArgumentNullException("eName");
            
            this.name = name;
            this.state = state;
            this.tarifArtId = tarifArtId;
            this.updateNumber = updateNumber;
            this.IsDeleted = delflag;

            // The key is built from the table and hall codes, in that order.
            primaryKey = new TablePrimaryKey(tableId, hallId); 
        }

        #region properties
        /// <summary>
        /// первичный ключ стола
        /// </summary>
        public TablePrimaryKey TablePrimaryKey
        {
            get
            {
                return primaryKey;
            }
        }

        /// <summary>
        /// название
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// состояние стола
        /// </summary>
        public TableState TableOrderedState
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// есть ли у стола пакет тарификации
        /// </summary>
        public bool HasTarifficationPack
        {
            // A table has a tariff pack exactly when a tariff article code is present.
            get { return tarifArtId.HasValue; }
        }

        /// <summary>
        /// код номенклатуры тарификации
        /// </summary>
        public Nullable<int> TarifArtId
        {
            get { return tarifArtId; }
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
        public override Table Clone()
        {
            Table copy = new Table();
            this.CloneTo(copy);
            return copy;
        }

        /// <summary>
        /// сравнение по содержанию
        /// </summary>
        public override bool EqualsByContent(Table target)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// клонирует сущьность в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public override void CloneTo(Table target)
        {
            if (target == null) throw new ArgumentNullException("target");
            // The key is cloned so the copy owns its own key.
            target.primaryKey = primaryKey.Clone();
            target.name = name;
            target.state = state;
            target.updateNumber = updateNumber;
            target.tarifArtId = tarifArtId;
            // The base call comes last so its single notification covers the already copied
            // fields.
            base.CloneTo(target);
        }
    }
}
