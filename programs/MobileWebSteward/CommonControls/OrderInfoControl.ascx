<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.OrderInfoControl" %>
<div>Сумма: <asp:Label ID="receiptPriceLabel" runat="server" /> Скидка: <asp:Label ID="receiptDiscountLabel" runat="server" /></div>
