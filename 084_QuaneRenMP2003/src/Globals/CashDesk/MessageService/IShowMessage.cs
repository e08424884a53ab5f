using System;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
	/// <summary>
	/// The side of a message subsystem that a screen shows: a message to show arrives by
	/// MessageRecived, the screen reports it shown with MessageComplete; ClearCurrentMessages drops the queue.
	/// </summary>
	public interface IShowMessage
	{
		event EventHandler<MessageRecivedEventArgs> MessageRecived;

		event EventHandler<EventArgs> RemoveCurrentMessage;

		void MessageComplete();

		void ClearCurrentMessages();
	}
}
