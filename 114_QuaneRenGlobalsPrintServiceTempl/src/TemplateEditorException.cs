/*
 * Declares a serializable exception for print form editor errors, a subclass of TemplateException
 * whose constructors hand their arguments straight to the matching base constructor.
 */
namespace QuaneRen.Globals.PrintService.Templates
{
	/// <summary>
	/// Разные ошибки в редакторе печатных форм
	/// </summary>
	[System.Serializable]
	public class TemplateEditorException : TemplateException
	{
		public TemplateEditorException()
		{
		}

		public TemplateEditorException(string message)
			: base(message)
		{
		}

		public TemplateEditorException(string message, System.Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Serialization constructor rebuilds the exception from SerializationInfo; deserialization
		/// uses it.
		/// </summary>
		protected TemplateEditorException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
