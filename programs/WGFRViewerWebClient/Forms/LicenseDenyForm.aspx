<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms.LicenseDenyForm" MasterPageFile="~/Forms/Plugin.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
<asp:Literal ID="labelCaption" runat="server" />
</asp:Content>
