<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.PackPropertyForm" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Panel ID="panelMain" runat="server" />
<asp:LinkButton ID="buttonBack" runat="server" Text="Назад" OnClick="buttonBack_Click" />
<asp:LinkButton ID="linkButtonToBasket" runat="server" Text="В корзину" OnClick="linkButtonToBasket_Click" />
</asp:Content>
