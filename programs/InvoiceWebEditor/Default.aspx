<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Default" %>
<html>
<head runat="server"><title>InvoiceWebEditor</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
      <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/SymbolQuestion72x72.bmp" />
    </asp:Panel>
  </form>
</body>
</html>
