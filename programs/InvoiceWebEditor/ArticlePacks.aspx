<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.ArticlePacks" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:LinkButton ID="toGroupButton" runat="server" OnClick="toGroupButton_Click">К группе</asp:LinkButton>
  <asp:Panel ID="trackPanel" runat="server" />
  <asp:Panel ID="ItemsPanel" runat="server" />
  <asp:Panel ID="pagerPanel" runat="server" />
</asp:Content>
