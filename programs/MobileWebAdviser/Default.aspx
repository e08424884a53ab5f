<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Default"  %>
<html><body><form id="form1" runat="server">
<asp:Panel ID="Panel1" runat="server"><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/Banner.gif" /></asp:Panel>
</form></body></html>
