/*
 * Defines a log sink that takes messages with their level, caller location and assembly, and can
 * split or close the log.
 */
using System.Reflection;

using MessageType = QuaneRen.Globals.Log.MessageType;

namespace QuaneRen.Globals
{
	public interface ILogWriter
	{
		void Write(MessageType inputLogLevel, string methodName, string fileName, int lineNumber, string message, Assembly asmCalledFrom, object extInfo);
		void Close();
	    void SplitLog();
	}
}
