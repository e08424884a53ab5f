<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.StockArticlePackControl" %>
<div>
  <asp:Label ID="Label2" runat="server">Товар:</asp:Label>
  <asp:Label ID="nameLabel" runat="server" Font-Bold="true" />
  <asp:Label ID="priceLabel" runat="server" />
  <asp:Label ID="Label3" runat="server">Остаток:</asp:Label>
  <asp:Label ID="countLabel" runat="server" />
  <asp:Label ID="unitName" runat="server" />
  <asp:LinkButton ID="infoButton" runat="server" OnClick="infoButton_Click">Подробно</asp:LinkButton>
  <asp:Label ID="Label1" runat="server">Количество:</asp:Label>
  <asp:TextBox ID="quantityTextBox" runat="server" Columns="5" Text="1" />
  <asp:LinkButton ID="toBasketButton" runat="server" OnClick="toBasketButton_Click">В корзину</asp:LinkButton>
</div>
