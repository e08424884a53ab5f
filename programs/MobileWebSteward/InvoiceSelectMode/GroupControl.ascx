<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode.GroupControl" %>
<asp:LinkButton ID="groupSelectButton" runat="server" OnClick="groupSelectButton_Click">[<asp:Label ID="groupNameLabel" runat="server" />]</asp:LinkButton>
