<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor._Default" %>
<html><body><form id="formDefault" runat="server"></form></body></html>
