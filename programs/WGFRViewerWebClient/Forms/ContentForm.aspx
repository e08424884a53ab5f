<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms.ContentForm" %>
<html><head runat="server"><title>WGFRViewer</title></head><body><form id="form1" runat="server"></form></body></html>
