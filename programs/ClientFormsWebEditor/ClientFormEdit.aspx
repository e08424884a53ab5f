<%@ Page Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ClientFormEdit" %>
<%@ Register TagPrefix="cf" TagName="Menu" Src="~/Controls/MenuControl.ascx" %>
<html>
<head><title>Анкета</title></head>
<body>
  <form id="form1" runat="server">
    <cf:Menu runat="server" />
    <h2><asp:Label ID="formNameLabel" runat="server" /></h2>
    <asp:Repeater ID="itemsRepeater" runat="server">
      <HeaderTemplate><table></HeaderTemplate>
      <ItemTemplate>
        <tr>
          <td><asp:Label ID="itemLabel" runat="server" Text='<%# Eval("FormItem") + ((bool)Eval("IsMandatory") ? " *" : "") %>' /></td>
          <td><asp:TextBox ID="valueTextBox" runat="server" Text='<%# Eval("Value") %>' />
              <asp:HiddenField ID="itemIdField" runat="server" Value='<%# Eval("ClientFormItemId") %>' /></td>
        </tr>
      </ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="saveButton" runat="server" Text="Сохранить" OnClick="saveButton_Click" />
  </form>
</body>
</html>
