using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Системное время компьютера (Win32 SetSystemTime), по которому сверяется время принтера.
	/// </summary>
	internal class LocalTime
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct SYSTEMTIME
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool SetSystemTime(ref SYSTEMTIME systemTime);

		public void SetUtcTime(DateTime utcTime)
		{
			SYSTEMTIME st = new SYSTEMTIME();
			st.wYear = (ushort)utcTime.Year;
			st.wMonth = (ushort)utcTime.Month;
			st.wDayOfWeek = (ushort)utcTime.DayOfWeek;
			st.wDay = (ushort)utcTime.Day;
			st.wHour = (ushort)utcTime.Hour;
			st.wMinute = (ushort)utcTime.Minute;
			st.wSecond = (ushort)utcTime.Second;
			st.wMilliseconds = (ushort)utcTime.Millisecond;
			if (!SetSystemTime(ref st))
			{
				throw new MPCashDeskException(new Win32Exception(Marshal.GetLastWin32Error()).Message);
			}
		}
	}
}
