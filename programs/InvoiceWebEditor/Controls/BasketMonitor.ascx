<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.BasketMonitor" %>
<asp:Panel ID="Panel1" runat="server">
  <asp:LinkButton ID="basketButton" runat="server" OnClick="basketButton_Click">Корзина</asp:LinkButton>
  <asp:Panel ID="itemsPanel" runat="server" />
  <asp:Label ID="Label1" runat="server">Сумма:</asp:Label>
  <asp:Label ID="accuratePrice" runat="server" />
  <asp:Label ID="discountTextLabel" runat="server" />
  <asp:Label ID="discountLabel" runat="server" />
  <asp:Label ID="estimatePriceTextLabel" runat="server" />
  <asp:Label ID="estimatedPrice" runat="server" /><br />
  <asp:LinkButton ID="saveReceiptButton" runat="server" OnClick="saveReceiptButton_Click">Сохранить чек</asp:LinkButton> |
  <asp:LinkButton ID="clearButton" runat="server" OnClick="clearButton_Click">Очистить</asp:LinkButton>
</asp:Panel>
