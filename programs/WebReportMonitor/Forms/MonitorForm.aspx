<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Forms.MonitorForm" MasterPageFile="~/Forms/Monitor.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Button ID="buttonStart" runat="server" Text="Старт" OnClick="buttonStart_Click" />
<asp:Button ID="buttonStop" runat="server" Text="Стоп" OnClick="buttonStop_Click" />
<asp:HyperLink ID="hyperLinkSysyLog" runat="server" Text="SysLog" /><br />
<span style="color:red"><asp:Literal ID="literalError" runat="server" /></span>
<asp:PlaceHolder ID="placeHolder" runat="server" />
</asp:Content>
