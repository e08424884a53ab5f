<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode.PackArticleControl" %>
<asp:LinkButton ID="packArticleControlSelectButton" runat="server" OnClick="packArticleControlSelectButton_Click"><asp:Label ID="packNameLabel" runat="server" /> <asp:Label ID="priceLabel" runat="server" /></asp:LinkButton>
