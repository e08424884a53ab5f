/*
 * Declares a service that prints a PrintServiceTemplate.
 */
namespace QuaneRen.Globals.PrintService
{
	public interface IPrintService
	{
		void Print(PrintServiceTemplate template);
	}
}
