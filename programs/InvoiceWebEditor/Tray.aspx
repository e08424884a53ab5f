<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.Tray" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:ImageButton ID="levelUpButton" runat="server" ImageUrl='<%# LevelUpImageUrl %>' Enabled='<%# LevelUpButtonEnabled %>' OnClick="levelUpButton_Click" AlternateText="Вверх" />
  <b><%# CurrentGroupName %></b>
  <asp:Panel ID="trackPanel" runat="server" />
  <asp:Panel ID="ItemsPanel" runat="server" />
  <asp:Panel ID="pagerPanel" runat="server" />
</asp:Content>
