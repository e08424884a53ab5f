<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.BasketForm" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Panel ID="itemsPanel" runat="server">
    <asp:Label ID="headerLabel" runat="server" Font-Bold="true">Корзина</asp:Label>
    <asp:Panel ID="packsPanel" runat="server" />
    <asp:Panel ID="Panel" runat="server">
      <asp:Label ID="discountLabel" runat="server">Скидка:</asp:Label>
      <asp:Label ID="discountValue" runat="server" />
      <asp:Label ID="grnLabel1" runat="server">грн.</asp:Label><br />
      <asp:Label ID="totalLabel" runat="server">Итого:</asp:Label>
      <asp:Label ID="estimatedValue" runat="server" />
      <asp:Label ID="grnLabel2" runat="server">грн.</asp:Label><br />
      <asp:Label ID="discountCardNumber" runat="server">Дисконтная карта:</asp:Label>
      <asp:Label ID="discountCardNumberLabel" runat="server" /><br />
      <asp:LinkButton ID="orderButton" runat="server" OnClick="orderButton_Click">Сохранить чек</asp:LinkButton> |
      <asp:LinkButton ID="clearButton" runat="server" OnClick="clearButton_Click">Очистить</asp:LinkButton>
    </asp:Panel>
  </asp:Panel>
</asp:Content>
