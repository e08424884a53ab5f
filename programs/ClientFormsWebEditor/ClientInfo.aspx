<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ClientInfo" %>
<%@ Register TagPrefix="cf" TagName="Menu" Src="~/Controls/MenuControl.ascx" %>
<html>
<head><title>Клиент</title></head>
<body>
  <form id="form1" runat="server">
    <cf:Menu runat="server" />
    <h2>Клиент</h2>
    <table>
      <tr><td>Имя</td><td><asp:Label ID="nameLabel" runat="server" /></td></tr>
      <tr><td>Группа</td><td><asp:Label ID="groupLabel" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:Label ID="emailLabel" runat="server" /></td></tr>
      <tr><td>Телефон</td><td><asp:Label ID="phoneLabel" runat="server" /></td></tr>
    </table>
    <asp:Button ID="logOutButton" runat="server" Text="Выход" OnClick="logOutButton_Click" />
  </form>
</body>
</html>
