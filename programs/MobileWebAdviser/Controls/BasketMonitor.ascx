<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.BasketMonitor" %>
<asp:Panel ID="Panel1" runat="server">
<asp:LinkButton ID="basketButton" runat="server" Text="Корзина" OnClick="basketButton_Click" />
<asp:Panel ID="itemsPanel" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Сумма: " /><asp:Label ID="accuratePrice" runat="server" />
<asp:Label ID="discountTextLabel" runat="server" Text=" Скидка: " /><asp:Label ID="discountLabel" runat="server" />
<asp:Label ID="Label2" runat="server" Text=" Итого: " /><asp:Label ID="estimatedPrice" runat="server" /><br />
<asp:LinkButton ID="clearButton" runat="server" Text="Очистить" OnClick="clearButton_Click" />
<asp:LinkButton ID="saveReceiptButton" runat="server" Text="Отложить" OnClick="saveReceiptButton_Click" />
<asp:LinkButton ID="buttonPayment" runat="server" Text="Оплата" OnClick="buttonPayment_Click1" />
</asp:Panel>
