// Stand-in for the ADO connection (ADODB.Connection) and the OLE DB data link dialog
// (MSDASC.DataLinks), Windows COM servers that 110's settings use to edit the report's
// connection string. The connection only keeps its string; the data link dialog edits it as text.
using System.Windows.Forms;

namespace ADODB
{
	public class Connection
	{
		public string ConnectionString;
	}
}

namespace MSDASC
{
	public class DataLinks
	{
		/// <summary>
		/// Shows the connection's string in a text box; OK keeps the edited text.
		/// </summary>
		public bool PromptEdit(ref object connection)
		{
			ADODB.Connection adoConnection = (ADODB.Connection)connection;
			using (Form form = new Form())
			{
				TextBox box = new TextBox();
				box.Dock = DockStyle.Top;
				box.Text = adoConnection.ConnectionString;
				Button ok = new Button();
				ok.Text = "OK";
				ok.Dock = DockStyle.Bottom;
				ok.DialogResult = DialogResult.OK;
				form.Controls.Add(box);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				form.Height = 100;
				if (form.ShowDialog() != DialogResult.OK)
					return false;
				adoConnection.ConnectionString = box.Text;
				return true;
			}
		}
	}
}
