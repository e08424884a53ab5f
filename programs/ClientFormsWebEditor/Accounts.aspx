<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Accounts" %>
<%@ Register TagPrefix="cf" TagName="Menu" Src="~/Controls/MenuControl.ascx" %>
<html>
<head><title>Счета</title></head>
<body>
  <form id="form1" runat="server">
    <cf:Menu runat="server" />
    <h2>Счета</h2>
    <asp:Label ID="loginLabel" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Счёт: " />
    <asp:DropDownList ID="accountDropDownList" runat="server" AutoPostBack="true" />
    <asp:Panel ID="Panel1" runat="server" />
  </form>
</body>
</html>
