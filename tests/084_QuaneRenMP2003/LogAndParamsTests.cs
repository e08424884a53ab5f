using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	public class LogAndParamsTests
	{
		[Fact]
		public void LogInfoCarriesTheEventCodeInTheServiceBand()
		{
			DBLogData data = MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK, 7);
			MPLogInfo info = (MPLogInfo)data.LogData;
			Assert.Equal(DBLogType.SysLog, data.LogType);
			Assert.Equal((int)LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK, info.EventCode);
			Assert.Equal(7, info.CashierID);
			// the shared template is not changed by the call
			Assert.Equal(0, MPLogInfoHolder.LogParam.EventCode);
			// SysLogCleaner keeps unsent rows whose codes lie in 10000-99999 or 100000-145000
			Assert.InRange(info.EventCode, 10000, 145000);
		}

		[Fact]
		public void CommonCodesOfARoleDifferByKindAndFollowTheRolesService()
		{
			int err = LogEventCodes.ErrCommon(RoleType.CashDesk);
			Assert.Equal(err, LogEventCodes.ErrCommon(RoleType.cashDesk));
			Assert.NotEqual(err, LogEventCodes.WrnCommon(RoleType.cashDesk));
			Assert.NotEqual(err, LogEventCodes.MsgCommon(RoleType.cashDesk));
			Assert.NotEqual(err, LogEventCodes.ErrCommon(RoleType.processingServer));
		}

		[Fact]
		public void QueryParameterIsAddedOnlyOnce()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam("SYSLOG", "EVENTTIME", "TIMEHIGH"));
			ArgumentException ex = Assert.Throws<ArgumentException>(() => queryParams.Add(new QueryParam("SYSLOG", "EVENTTIME", "timehigh")));
			Assert.Contains("TIMEHIGH", ex.Message);
			Assert.Throws<ArgumentException>(() => queryParams.GetValue("TIMELOW"));
		}
	}
}
