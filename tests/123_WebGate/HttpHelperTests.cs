using System;
using QuaneRen.MP2003.WebGate;
using Xunit;

namespace QuaneRen.Tests.WebGate
{
	public class HttpHelperTests
	{
		[Fact]
		public void ServiceAndMethodComeFromTheLastTwoSegments()
		{
			string url = "http://127.0.0.1:8080/A1B69ED3/ReadReceipt?SessionGuid=1";
			Assert.Equal(new[] { "/", "A1B69ED3/", "ReadReceipt" }, HttpHelper.GetSegments(url));
			Assert.Equal("A1B69ED3", HttpHelper.GetServiceName(url));
			Assert.Equal("ReadReceipt", HttpHelper.GetMethodName(url));
		}

		[Fact]
		public void AServiceAloneHasNoMethod()
		{
			Assert.Equal("A1B69ED3", HttpHelper.GetServiceName("/A1B69ED3/"));
			Assert.Equal("", HttpHelper.GetMethodName("/A1B69ED3/"));
			Assert.Equal("", HttpHelper.GetServiceName("http://host"));
		}

		[Fact]
		public void AnAddressInTheQueryLeavesThePathAlone()
		{
			Assert.Equal("ReadReceipt", HttpHelper.GetMethodName("http://127.0.0.1:8080/A1B69ED3/ReadReceipt?Back=http://host/a"));
			Assert.Equal("A1B69ED3", HttpHelper.GetServiceName("/A1B69ED3/ReadReceipt?Back=http://host/a"));
		}

		[Fact]
		public void ASecondSchemeSeparatorIsRejected()
		{
			Assert.Throws<ArgumentException>(() => HttpHelper.GetSegments("http://a//b"));
		}
	}
}
