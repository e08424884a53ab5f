<%@ Page Language="C#" Inherits="ClientFormsWebEditor._Default" %>
<html>
<head><title>ClientFormsWebEditor</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
