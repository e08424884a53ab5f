<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.ArticleBaseControl" %>
<div>
  <asp:Label ID="Label2" runat="server">Товар:</asp:Label>
  <asp:Label ID="nameLabel" runat="server" Font-Bold="true" />
  <asp:LinkButton ID="infoButton" runat="server" OnClick="infoButton_Click">Пакеты</asp:LinkButton>
</div>
