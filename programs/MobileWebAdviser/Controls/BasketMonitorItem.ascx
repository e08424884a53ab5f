<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.BasketMonitorItem" %>
<div><asp:Label ID="nameLabel" runat="server" /><asp:Label ID="Label1" runat="server" Text=" " /><asp:Label ID="quantityLabel" runat="server" /><asp:Label ID="Label4" runat="server" Text=" = " /><asp:Label ID="priceLabel" runat="server" /></div>
