/*
 * Holds an error code, its description and a card-confiscation flag.
 */
namespace AlriLia.BaseTypes
{
    public class Error
    {
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public bool IsConfiscationCard { get; set; }
    }
}
