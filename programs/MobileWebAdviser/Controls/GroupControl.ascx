<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.GroupControl" %>
<div><asp:Label ID="Label2" runat="server" Text="[группа] " /><asp:LinkButton ID="viewGroupLinkButton" runat="server" OnClick="viewGroupLinkButton_Click" /></div>
