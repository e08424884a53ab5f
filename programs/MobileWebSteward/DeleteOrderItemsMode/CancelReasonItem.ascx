<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode.CancelReasonItem" %>
<asp:LinkButton ID="selectCancelReasonButton" runat="server" OnClick="selectCancelReasonButton_Click"><asp:Label ID="cancelReasonName" runat="server" /></asp:LinkButton>
