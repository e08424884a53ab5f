<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.NotEstimatedItem" %>
<div>
  <asp:Label ID="nameLabel" runat="server" Font-Bold="true" />
  <asp:Label ID="causeLabel" runat="server">Причина:</asp:Label>
  <asp:TextBox ID="descriptionTextBox" runat="server" ReadOnly="true" Columns="40" />
</div>
