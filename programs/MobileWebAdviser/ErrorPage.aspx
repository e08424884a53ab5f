<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.ErrorPage" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Image ID="imageBox" runat="server" ImageUrl="~/Images/Banner.gif" />
<asp:Label ID="mainLabel" runat="server" Text="Ошибка" /><br />
<asp:Label ID="messageLabel" runat="server" /><br />
<asp:LinkButton ID="buttonPayment" runat="server" Text="OK" OnClick="okButton_Click" />
</asp:Content>
