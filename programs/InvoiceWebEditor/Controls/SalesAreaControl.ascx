<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.SalesAreaControl" %>
<div>
  <asp:Label ID="Label1" runat="server">Точка реализации:</asp:Label>
  <asp:Label ID="nameLabel" runat="server" Font-Bold="true" />
  <asp:Label ID="Label2" runat="server" />
  <asp:Label ID="Label3" runat="server">Адрес:</asp:Label>
  <asp:TextBox ID="addressTextBox" runat="server" ReadOnly="true" />
  <asp:LinkButton ID="viewGroupLinkButton" runat="server" OnClick="viewGroupLinkButton_Click">Выбрать</asp:LinkButton>
</div>
