<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.SAreaList"  %>
<html><head runat="server"><title>Mobile Adviser: торговые площадки</title></head><body><form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Торговые площадки" />
<asp:Panel ID="itemsPanel" runat="server" />
</form></body></html>
