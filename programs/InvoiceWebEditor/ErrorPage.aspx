<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.ErrorPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Image ID="imageBox" runat="server" />
  <asp:Label ID="mainLabel" runat="server" Font-Bold="true" ForeColor="Red">Ошибка</asp:Label><br />
  <asp:Label ID="messageLabel" runat="server" /><br />
  <asp:LinkButton ID="okButton" runat="server" OnClick="okButton_Click">OK</asp:LinkButton>
</asp:Content>
