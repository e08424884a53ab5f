namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Описание информации о текущей сессии.
    /// </summary>
    public struct SessionInfo
    {
        private	int	cashierId;
        private	int	sessId;
        private	int	systemId;
        private	int	sareaId;
        private	int	workDayId;

        /// <summary>
        /// Коструктор SessionInfo.
        /// </summary>
        /// <param name="sessId">Идентификатор сессии.</param>
        /// <param name="systemId">Идентификатор системы.</param>
        /// <param name="sareaId">Идентификатор торговой площади.</param>
        /// <param name="cashierId">Идентификатор кассира.</param>
        /// <param name="workDayId">Код рабочего дня, который использовался при генерации данной сессии.</param>
        public SessionInfo(int sessId, int systemId, int sareaId, int cashierId, int workDayId)
        {
            this.sessId		= sessId;
            this.systemId	= systemId;
            this.sareaId	= sareaId;
            this.cashierId	= cashierId;
            this.workDayId	= workDayId;
        }

        /// <summary>Код рабочего дня, который использовался при генерации данной сессии.</summary>
        public int WorkDayId
        {
            get { return this.workDayId; }
        }

        /// <summary>Идентификатор сессии.</summary>
        public int SessId
        {
            get { return this.sessId; }
        }

        /// <summary>Идентификатор системы.</summary>
        public int SystemId
        {
            get { return this.systemId; }
        }

        /// <summary>Идентификатор торговой площади.</summary>
        public int SareaId
        {
            get { return this.sareaId; }
        }

        /// <summary>Идентификатор кассира.</summary>
        public int CashierId
        {
            get { return this.cashierId; }
        }

    }
}
