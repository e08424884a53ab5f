<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.SelectSaleaArea" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Label ID="Label1" runat="server" Font-Bold="true">Выберите точку реализации</asp:Label>
  <asp:Panel ID="itemsPanel" runat="server" />
</asp:Content>
