<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Login" %>
<html>
<head><title>Вход</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Вход по дисконтной карте</h2>
    <table>
      <tr><td>Код карты</td><td><asp:TextBox ID="cardCodeTextBox" runat="server" /></td></tr>
      <tr><td>PIN-код</td><td><asp:TextBox ID="pinTextBox" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Button ID="loginButton" runat="server" Text="Войти" OnClick="loginButton_Click" />
    <p><asp:Label ID="errorLabel" runat="server" ForeColor="Red" Visible="false" Text="Карта с таким кодом и PIN-кодом не найдена." /></p>
  </form>
</body>
</html>
