<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MobileStewardMaster.master" Inherits="QuaneRen.NorbeTor.MobileWebSteward.MobileSteward" %>
<asp:Content ID="mainContent" ContentPlaceHolderID="mainPlaceHolder" runat="server">
    <asp:PlaceHolder ID="mobileStewardContentPanel" runat="server" />
    <asp:PlaceHolder ID="mobileStewardFooterPlaceHolder" runat="server" />
</asp:Content>
