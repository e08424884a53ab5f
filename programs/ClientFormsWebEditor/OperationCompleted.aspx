<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.OperationCompleted" %>
<html>
<head><title>Готово</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="messageLabel" runat="server" /></p>
    <p><asp:HyperLink ID="continueLink" runat="server" Text="Продолжить" /></p>
  </form>
</body>
</html>
