<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.HallTableOrderControl" %>
<div><asp:Label ID="hallNameLable" runat="server" /> / <asp:Label ID="tableNameLabel" runat="server" /> / <asp:Label ID="orderNumberLabel" runat="server" /></div>
