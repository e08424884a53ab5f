<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode.HallControl" %>
<asp:LinkButton ID="selectHallButton" runat="server" OnClick="selectHallButton_Click"><asp:Label ID="hallNameLabel" runat="server" /></asp:LinkButton>
