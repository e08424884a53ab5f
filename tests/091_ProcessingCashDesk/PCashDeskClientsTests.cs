using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// The clients menu of the main form (job 2 of the processing cash desk), run after the report menu in
	/// the same start (PCashDeskProgramTests.Jobs): a card by its code, the client edited, a card issued, a
	/// questionnaire filled, a client chosen from the client list; an unknown card is refused.
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void ClientFoundByCardEditedGivenACardAndQuestionnaireFilledAndAnUnknownCardIsRefused()
		{
			string result = Array.Find(Results.Value, delegate(string s) { return s.StartsWith("clients:"); });
			Assert.Equal("clients: False True Client | 7 client@example.org | 11 7770000000002 | 1 Bread | Client", result.Split('#')[0]);
			Assert.Contains("7770000000009", result.Split('#')[1]);
		}

		// the clients menu as the main form lists it (profile flag Cards), each screen shown in the main form;
		// the forms' OK calls Save of their controllers, the questions are answered by AnswerMessages
		private static string ClientsJob()
		{
			AnswerMessages();
			int messages = Messages.Count;
			ClientController clients = null;
			foreach (IGuiController controller in MainFormController.Instance.MenuControllers)
				if (controller is ClientController) clients = (ClientController)controller;
			clients.Show();
			StringBuilder result = new StringBuilder("clients: ");
			result.Append(clients.SearchCard("7770000000009")).Append(' ').Append(clients.SearchCard("7770000000001"))
				.Append(' ').Append(clients.ClientName);

			clients.EditClient();
			ClientFormController clientForm = (ClientFormController)Call(clients, "get_ClientFormController");
			Client client = clientForm.CurrentClient;
			clientForm.Save(client.ClientName, client.ClientGroupID, false, DateTime.FromOADate(0), "client@example.org", "");
			result.Append(" | ").Append(Request(6));

			clients.SearchCard("7770000000001");
			clients.CreateCard();
			((CardFormController)Call(clients, "get_CardFormController")).Save("7770000000002", "Second card", "", true, false);
			result.Append(" | ").Append(Request(4));

			// the questionnaire opens modally: it is filled once its form is shown
			clients.SearchCard("7770000000001");
			clients.ShowFormList();
			FormListController formList = (FormListController)Call(clients, "get_FormListController");
			ClientForm questionnaire = formList.LoadClientForms()[0];
			Timer fill = new Timer();
			fill.Interval = 500;
			fill.Tick += delegate
			{
				fill.Stop();
				FormController form = (FormController)Call(formList, "get_FormController");
				ClientFormItems[] items = form.LoadFormItems();
				form.Save(new ClientFormResultItems[] { new ClientFormResultItems(items[0].ClientFormItemID, "Bread") });
			};
			fill.Start();
			formList.ShowClientForm(questionnaire);
			DataRow answer = Table("CLNTFORMRESULTITEMS").Select("", "CLNTFORMITEMID")[0];
			result.Append(" | ").Append(answer["CLNTFORMITEMID"]).Append(' ').Append(answer["CLNTFORMITEMVAL"]);

			// the client list (097 FindClientView): the first clients, then by the letters typed
			clients.ShowClientList();
			FindClientController findClient = (FindClientController)Call(clients, "get_FindClientController");
			findClient.SetSelectedClient(findClient.FindClient("Cli")[0]);
			result.Append(" | ").Append(clients.ClientName);
			clients.Exit();
			return result.Append('#').Append(string.Join(";", Messages.GetRange(messages, Messages.Count - messages).ToArray())).ToString();
		}

		private static DataTable Table(string name)
		{
			return DataBaseService.GetUniqueInstance().GetOpenedConnect().GetDir(name);
		}

		// the last request to the central database: its type and the item of the given key
		private static string Request(int key)
		{
			DataRow request = Table("BACKREQUEST").Select("", "REQUESTID DESC")[0];
			DataRow item = Table("BACKREQUESTITEMS").Select("REQUESTID = " + request["REQUESTID"] + " AND REQUESTKEY = " + key)[0];
			return request["REQUESTTYPE"] + " " + item["REQUESTVAL"];
		}
	}
}
