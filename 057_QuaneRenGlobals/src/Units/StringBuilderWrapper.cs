/*
 * Appends words to a StringBuilder with one space between them, skipping null or empty parts; the
 * first non-empty word gets no leading space.
 */
using System.Text;

namespace QuaneRen.Globals.Units
{
	class StringBuilderWrapper
	{
		readonly StringBuilder sb;
		bool insertSpace = false;

		public StringBuilderWrapper(StringBuilder sb)
		{
			this.sb = sb;
		}

		public void Append(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return;
			}
			
			if (insertSpace)
			{
				sb.Append(' ');
			}
			else
			{
				insertSpace = true;
			}
			
			sb.Append(s);
		}

		public override string ToString()
		{
			return sb.ToString();
		}
	}
}
