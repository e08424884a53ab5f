namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess
{
    /// <summary>
    /// Торговая площадка из ответа LoadSAreas (written from its caller, DataAccessor.LoadSAreas).
    /// </summary>
    internal sealed class SAreaInfo
    {
        private readonly int sAreaId;
        private readonly string sAreaName;

        public SAreaInfo(int sAreaId, string sAreaName)
        {
            this.sAreaId = sAreaId;
            this.sAreaName = sAreaName;
        }

        public int SAreaId
        {
            get { return sAreaId; }
        }

        public string SAreaName
        {
            get { return sAreaName; }
        }
    }
}
