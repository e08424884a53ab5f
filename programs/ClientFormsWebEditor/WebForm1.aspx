<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.WebForm1" %>
<html>
<head><title>WebForm1</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
