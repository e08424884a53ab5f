<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.BasketItemControl" %>
<div><asp:Label ID="labelName" runat="server" /> <asp:Label ID="labelQuantity" runat="server" /> <asp:Label ID="unitName" runat="server" />
<asp:Label ID="Label2" runat="server" Text=" Сумма: " /><asp:Label ID="priceLabel" runat="server" />
<asp:Label ID="Label4" runat="server" Text=" Скидка: " /><asp:Label ID="discountValueLabel" runat="server" />
<asp:Label ID="Label1" runat="server" Text=" " /><asp:LinkButton ID="deleteItemButton" runat="server" Text="Удалить" OnClick="deleteItemButton_Click" /></div>
