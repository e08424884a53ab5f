<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.ArticlePackInfo" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Информация о товаре" /><br />
<asp:Label ID="fullNameLabel" runat="server" Text="Наименование: " /><asp:TextBox ID="fullNameTextBox" runat="server" ReadOnly="true" Text='<%# Article.Name %>' /><br />
<asp:Label ID="packNameLabel" runat="server" Text="Упаковка: " /><asp:TextBox ID="packNameTextBox" runat="server" ReadOnly="true" Text='<%# Article.PackName %>' /><br />
<asp:Label ID="packPrice" runat="server" Text="Цена: " /><asp:TextBox ID="priceTextBox" runat="server" ReadOnly="true" Text='<%# PackPrice %>' /><br />
<asp:Label ID="Label7" runat="server" Text="Описание: " /><asp:TextBox ID="descriptionTextBox" runat="server" ReadOnly="true" Text='<%# Description %>' /><br />
<asp:LinkButton ID="backButton" runat="server" Text="Назад" OnClick="backButton_Click" />
<asp:LinkButton ID="linkButtonToBasket" runat="server" Text="В корзину" OnClick="linkButtonToBasket_Click" />
</asp:Panel>
</asp:Content>
