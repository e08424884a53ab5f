<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode.DeleteOrderCancelReasonControl" %>
<asp:LinkButton ID="selectCancelReasonButton" runat="server" OnClick="selectCancelReasonButton_Click"><asp:Label ID="cancelReasonName" runat="server" /></asp:LinkButton>
