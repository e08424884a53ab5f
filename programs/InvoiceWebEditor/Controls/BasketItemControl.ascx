<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.BasketItemControl" %>
<div>
  <asp:LinkButton ID="nameLabel" runat="server" OnClick="nameLabel_Click" />
  <asp:Label ID="Label1" runat="server">Количество:</asp:Label>
  <asp:TextBox ID="quantityTextBox" runat="server" Columns="5" />
  <asp:Label ID="unitName" runat="server" />
  <asp:LinkButton ID="DeleteButton" runat="server" OnClick="changeButton_Click">Изменить</asp:LinkButton>
  <asp:Label ID="Label2" runat="server">Сумма:</asp:Label>
  <asp:Label ID="priceLabel" runat="server" />
  <asp:Label ID="Label3" runat="server">грн.</asp:Label>
  <asp:Label ID="Label4" runat="server">Скидка:</asp:Label>
  <asp:Label ID="discountValueLabel" runat="server" />
  <asp:Label ID="Label6" runat="server">грн.</asp:Label>
  <asp:LinkButton ID="deleteItemButton" runat="server" OnClick="deleteItemButton_Click">Удалить</asp:LinkButton>
</div>
