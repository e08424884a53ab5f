using System.IO;
using Xunit;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;

namespace QuaneRen.Tests.Wrappers
{
	public class CashDeskExampleUsageTests
	{
		[Fact]
		public void UsageLineListsEveryJob()
		{
			TextWriter console = System.Console.Out;
			StringWriter output = new StringWriter();
			System.Console.SetOut(output);
			try
			{
				Assert.Equal(2, Example.Main(new string[0]));
			}
			finally
			{
				System.Console.SetOut(console);
			}
			Assert.StartsWith("CashDeskExample 1|2|3|4|5 database", output.ToString());
		}
	}
}
