/*
 * Declares the delegate signatures that the cleaning code uses to report completion, information
 * messages, errors, and the setup, steps and display of progress; each takes a sender and an
 * event-args object.
 */
using System;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	public delegate void BaseCleaningFinishedEventHandler(object sender, EventArgs args);
	public delegate void InfoBaseCleaningEventHandler(object sender, CleanerInfoEventArgs args);
	public delegate void ErrorBaseCleaningEventHandler(object sender, CleanerErrorEventArgs args);
	public delegate void InitProgressEventHandler(object sender, InitProgressEventArgs args);
	public delegate void StepProgressEventHandler(object sender, StepProgressEventArgs args);
	public delegate void ShowProgressEventHandler(object sender, ShowProgressEventArgs args);
}
