<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms.ReportList" MasterPageFile="~/Forms/Plugin.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
<asp:Label ID="Label1" runat="server" Text="Отчёты" />
<asp:TreeView ID="treeViewReports" runat="server" />
<asp:Label ID="labelResult" runat="server" ForeColor="Red" /><br />
<asp:Button ID="ButtonLogOut" runat="server" Text="Выход" OnClick="ButtonLogOut_Click" />
</asp:Content>
