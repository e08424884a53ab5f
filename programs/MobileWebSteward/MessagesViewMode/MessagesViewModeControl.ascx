<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode.MessagesViewModeControl" %>
<div><asp:Label ID="messageLabel" runat="server" /></div>
<asp:Button ID="applyButton" runat="server" Text="OK" OnClick="applyButton_Click" />
