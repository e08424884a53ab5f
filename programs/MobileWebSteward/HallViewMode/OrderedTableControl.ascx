<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.HallViewMode.OrderedTableControl" %>
<asp:LinkButton ID="tableSelectButtom" runat="server" OnClick="tableSelectButtom_Click"><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/SymbolCheck16x16.png" /><asp:Label ID="tableLabel" runat="server" /></asp:LinkButton>
