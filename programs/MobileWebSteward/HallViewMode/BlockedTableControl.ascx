<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.HallViewMode.BlockedTableControl" %>
<span class="blocked"><asp:Label ID="tableLabel" runat="server" /></span>
