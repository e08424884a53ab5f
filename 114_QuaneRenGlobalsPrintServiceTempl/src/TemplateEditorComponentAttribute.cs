/*
 * Marker attribute with no data, placed at most once on a class and not inherited.
 */
using System;

namespace QuaneRen.Globals.PrintService.Templates
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class TemplateEditorComponentAttribute : Attribute
	{
		public TemplateEditorComponentAttribute()
		{
		}
	}
}
