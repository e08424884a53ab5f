<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.SelectSaleaArea" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Label ID="Label1" runat="server" Text="Выберите торговую площадку" />
<asp:Panel ID="itemsPanel" runat="server" />
</asp:Content>
