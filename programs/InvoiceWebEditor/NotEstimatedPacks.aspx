<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.NotEstimatedPacks" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Label ID="Label1" runat="server" Font-Bold="true">Не оценены и убраны из корзины:</asp:Label>
  <asp:Panel ID="itemsPanel" runat="server" />
  <asp:LinkButton ID="closeButton" runat="server" OnClick="orderButton_Click">Закрыть</asp:LinkButton>
</asp:Content>
