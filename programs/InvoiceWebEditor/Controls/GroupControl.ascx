<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.GroupControl" %>
<div>
  <asp:Label ID="Label2" runat="server">Группа:</asp:Label>
  <asp:Label ID="nameLabel" runat="server" Font-Bold="true" />
  <asp:LinkButton ID="viewGroupLinkButton" runat="server" OnClick="viewGroupLinkButton_Click">Открыть</asp:LinkButton>
</div>
