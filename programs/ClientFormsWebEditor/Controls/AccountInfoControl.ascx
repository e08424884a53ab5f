<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls.AccountInfoControl" %>
<table>
  <tr><td>Номер счёта</td><td><asp:Label ID="numberLabel" runat="server" /></td></tr>
  <tr><td>Тип счёта</td><td><asp:Label ID="typeLabel" runat="server" /></td></tr>
  <tr><td>Остаток</td><td><asp:Label ID="sumLabel" runat="server" /> <asp:Label ID="currencyLabel" runat="server" /></td></tr>
  <tr><td>Кредитный лимит</td><td><asp:Label ID="maxCreditLabel" runat="server" /></td></tr>
  <tr><td>Открыт</td><td><asp:Label ID="openTimeLabel" runat="server" /></td></tr>
  <tr><td>Заблокирован</td><td><asp:CheckBox ID="blockedCheckBox" runat="server" Enabled="false" /></td></tr>
</table>
