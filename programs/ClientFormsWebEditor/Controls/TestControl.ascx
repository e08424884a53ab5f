<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls.TestControl" %>
<table>
  <tr><td><asp:Label ID="nameLabel" runat="server" Text="Имя" /></td><td><asp:TextBox ID="nameTextBox" runat="server" /></td></tr>
  <tr><td><asp:Label ID="groupLabel" runat="server" Text="Группа" /></td><td><asp:TextBox ID="groupTextBox" runat="server" /></td></tr>
  <tr><td><asp:Label ID="blockingFlagLabel" runat="server" Text="Заблокирован" /></td><td><asp:TextBox ID="blockingFlagTextBox" runat="server" /></td></tr>
</table>
