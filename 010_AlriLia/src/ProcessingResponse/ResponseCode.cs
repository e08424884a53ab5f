/*
 * Result of parsing a terminal reply. Approved and Busy give the outcome, and the remaining
 * properties are filled only for an approved reply, otherwise keeping their defaults. Approved
 * alone is internal.
 */
namespace AlriLia.ProcessingResponse
{
    public class ResponseCode
    {
        internal bool Approved { get; set; }
        public bool Busy { get; set; }
        public string RRN { get; set; }
        public byte FlagCancel { get; set; }
        public byte TypeOperation { get; set; }
        public decimal Summa { get; set; }
        public int Currency { get; set; }
        public string Pan { get; set; }
        public string UserDatas { get; set; }
        public long UN { get; set; }
        public string Time { get; set; }
    }
}
