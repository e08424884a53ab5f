using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents;
using QuaneRen.Tests.Documents;
using QuaneRen.Tests.Globals;
using Xunit;
using TaskLog = QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways.DocumentGateway;

namespace QuaneRen.Tests.TaskTransfer
{
	/// <summary>The task transfer log (022) that decides whether a task may be received again.</summary>
	public class TaskReceiveRulesTests
	{
		[Fact]
		public void ModifiedTaskIsReceivedAgainOnlyAfterItWasSent()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), ReceiveRules, LocalDatabase.SchemaPath());
			Assert.Equal("True|True|False|True:" + (int)PDTSyncStatus.TaskSent, result);
		}

		static void ReceiveRules()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			using (TaskLog log = new TaskLog())
			{
				string result = log.AllowReceive(10, TaskLog.ReceiveType.Task).ToString();
				log.SetTaskReceived(10);
				result += "|" + log.AllowReceive(10, TaskLog.ReceiveType.Task);

				MPBaseMediator db = new MPBaseMediator();
				db.Open(null, false, false);
				db.ExecuteNonQuery("update TASKTRANSLOG set ISMODIFIED=1 where DOCID=10");
				result += "|" + log.AllowReceive(10, TaskLog.ReceiveType.Task);

				log.SetTaskSent(10);
				result += "|" + log.AllowReceive(10, TaskLog.ReceiveType.Task) + ":" + db.GetDir("TASKTRANSLOG").Rows[0]["SYNCSTATUS"];
				db.Close();
				FreshStart.Result = result;
			}
		}
	}
}
