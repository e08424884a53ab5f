/*
 * Declares the callback signature for events that report error details through ErrorInfoEventArgs.
 */
namespace QuaneRen.Globals.Forms
{
	public delegate void ErrorInfoEventHandler(object sender, ErrorInfoEventArgs e);
}
