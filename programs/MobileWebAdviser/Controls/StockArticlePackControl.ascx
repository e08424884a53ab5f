<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.StockArticlePackControl" %>
<div><asp:Label ID="Label2" runat="server" Text="[товар] " /><asp:LinkButton ID="linkButton" runat="server" OnClick="infoButton_Click" />
<asp:Label ID="Label3" runat="server" Text=" Цена: " /><asp:Label ID="priceLabel" runat="server" />
<asp:TextBox ID="quantityTextBox" runat="server" Columns="5" /><asp:Label ID="labelUnitName" runat="server" />
<asp:LinkButton ID="toBasketButton" runat="server" Text="В корзину" OnClick="toBasketButton_Click" />
<asp:LinkButton ID="infoButton" runat="server" Text="Подробно" OnClick="infoButton_Click" /></div>
