<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Tray" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:ImageButton ID="levelUpButton" runat="server" ImageUrl='<%# LevelUpImageUrl %>' Enabled='<%# LevelUpButtonEnabled %>' OnClick="levelUpButton_Click" AlternateText="Вверх" />
<b><%# CurrentGroupName %></b>
<asp:Panel ID="trackPanel" runat="server" />
<asp:Panel ID="panelBuffer" runat="server">
<asp:MultiView ID="multiView" runat="server" ActiveViewIndex="0"><asp:View ID="viewMain" runat="server" /></asp:MultiView>
</asp:Panel>
<asp:Panel ID="pagerPanel" runat="server" />
</asp:Content>
