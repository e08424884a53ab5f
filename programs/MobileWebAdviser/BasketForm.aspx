<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.BasketForm" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Label ID="headerLabel" runat="server" Text="Корзина" />
<asp:Panel ID="itemsPanel" runat="server" />
<asp:Panel ID="Panel" runat="server">
<asp:Label ID="totalLabel" runat="server" Text="Итого: " /><asp:Label ID="estimatedValue" runat="server" /><br />
<asp:Label ID="discountLabel" runat="server" Text="Скидка: " /><asp:Label ID="discountValue" runat="server" /><br />
<asp:Label ID="discountCardNumber" runat="server" Text="Карта: " /><asp:Label ID="discountCardNumberLabel" runat="server" /><br />
<asp:LinkButton ID="orderButton" runat="server" Text="Отложить" OnClick="orderButton_Click" />
<asp:LinkButton ID="buttonPayment" runat="server" Text="Оплата" OnClick="buttonPayment_Click" />
</asp:Panel>
<asp:LinkButton ID="clearButton" runat="server" Text="Очистить" OnClick="clearButton_Click" />
<asp:Panel ID="packsPanel" runat="server" />
</asp:Content>
