namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// One configured message of a message client for one subsystem: its condition (the client
    /// parses it) and its text template.
    /// </summary>
    public class CashDeskMessageClientParam
    {
        private string condition;
        private string text;

        public CashDeskMessageClientParam(string condition, string text)
        {
            this.condition = condition;
            this.text = text;
        }

        public string Condition
        {
            get { return condition; }
        }

        public string Text
        {
            get { return text; }
        }
    }
}
