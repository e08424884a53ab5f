<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ClientForms" %>
<%@ Register TagPrefix="cf" TagName="Menu" Src="~/Controls/MenuControl.ascx" %>
<html>
<head><title>Анкеты</title></head>
<body>
  <form id="form1" runat="server">
    <cf:Menu runat="server" />
    <h2>Анкеты</h2>
    <asp:Repeater ID="formsRepeater" runat="server">
      <HeaderTemplate><ul></HeaderTemplate>
      <ItemTemplate>
        <li><asp:HyperLink runat="server" Text='<%# Eval("ClientFormName") %>'
          NavigateUrl='<%# "~/ClientFormEdit.aspx?form=" + Eval("ClientFormID").GetHashCode() %>' /></li>
      </ItemTemplate>
      <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
    <asp:Label ID="noFormsLabel" runat="server" Visible="false" Text="Анкет для заполнения нет." />
  </form>
</body>
</html>
