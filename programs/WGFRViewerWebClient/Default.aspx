<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Default" %>
<html><body><form id="form1" runat="server"></form></body></html>
