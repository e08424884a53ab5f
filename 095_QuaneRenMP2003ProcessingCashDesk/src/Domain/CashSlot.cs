namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
    /// <summary>
    /// Слот данных в ПАМЯТИ КАССОВОГО АППАРАТА
    /// </summary>
    public class CashSlot
    {
        /// <summary>
        /// The byte array is stored and returned as the same reference, so changes to it through
        /// SlotData change this slot's data.
        /// </summary>
        private int slotNumber;
        private byte[] slotData;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="slotNumber">Номер слота</param>
        /// <param name="slotData">Данные слота</param>
        public CashSlot(int slotNumber, byte[] slotData)
        {
            this.slotNumber = slotNumber;
            this.slotData = slotData;
        }

        /// <summary>
        /// Номер слота
        /// </summary>
        public int SlotNumber
        {
            get { return slotNumber; }
            set { slotNumber = value; }
        }

        /// <summary>
        /// Данные слота.
        /// </summary>
        public byte[] SlotData
        {
            get { return slotData; }
            set { slotData = value; }
        }
    }
}
