<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms.ReportBlank" MasterPageFile="~/Forms/Plugin.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="labelCaption" runat="server" Font-Bold="true" /><br />
<asp:Panel ID="PanelParams" runat="server" />
<asp:Panel ID="PanelTemplates" runat="server" Visible="false">
<asp:Label ID="labelTemp10" runat="server" /><asp:TextBox ID="textBoxTemp10" runat="server" /><asp:Button ID="buttonTemp10" runat="server" Text="..." />
<asp:Label ID="labelTemp11" runat="server" /><asp:TextBox ID="textBoxTemp11" runat="server" />
</asp:Panel>
<asp:Button ID="ButtonBack" runat="server" Text="Назад" OnClick="ButtonBack_Click" />
<asp:Button ID="ButtonGetReport" runat="server" Text="Сформировать" OnClick="ButtonGetReport_Click" /><br />
<asp:Label ID="labelResult" runat="server" ForeColor="Red" />
</asp:Content>
