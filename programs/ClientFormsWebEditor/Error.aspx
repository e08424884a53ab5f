<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Error" %>
<html>
<head><title>Ошибка</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label ID="loginLabel" runat="server" Text="Ошибка при обращении к серверу. Повторите попытку позже." />
    <p><asp:HyperLink runat="server" NavigateUrl="~/Login.aspx" Text="Вход" /></p>
  </form>
</body>
</html>
