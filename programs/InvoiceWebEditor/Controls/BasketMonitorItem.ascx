<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.BasketMonitorItem" %>
<div>
  <asp:Label ID="nameLabel" runat="server" />
  <asp:Label ID="Label1" runat="server">:</asp:Label>
  <asp:Label ID="quantityLabel" runat="server" />
  <asp:Label ID="Label4" runat="server">x</asp:Label>
  <asp:Label ID="priceLabel" runat="server" />
</div>
