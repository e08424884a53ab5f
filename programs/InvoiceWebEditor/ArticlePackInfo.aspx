<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.ArticlePackInfo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    <asp:Label ID="Label1" runat="server" Font-Bold="true">Пакет номенклатуры</asp:Label>
    <asp:Image runat="server" ImageUrl='<%# "~/PacketImage.ashx?PackId=" + PackId %>' /><br />
    <asp:Label ID="nameLabel" runat="server">Название:</asp:Label>
    <asp:TextBox ID="nameTextBox" runat="server" ReadOnly="true" Text='<%# ArticlePack.Name %>' /><br />
    <asp:Label ID="fullNameLabel" runat="server">Полное название:</asp:Label>
    <asp:TextBox ID="fullNameTextBox" runat="server" ReadOnly="true" Text='<%# ArticlePack.FullName %>' /><br />
    <asp:Label ID="packNameLabel" runat="server">Пакет:</asp:Label>
    <asp:TextBox ID="packNameTextBox" runat="server" ReadOnly="true" Text='<%# ArticlePack.PackName %>' /><br />
    <asp:Label ID="packPrice" runat="server">Цена:</asp:Label>
    <asp:TextBox ID="priceTextBox" runat="server" ReadOnly="true" Text='<%# PackPrice %>' /><br />
    <asp:Label ID="Label7" runat="server">Описание:</asp:Label>
    <asp:TextBox ID="descriptionTextBox" runat="server" ReadOnly="true" TextMode="MultiLine" Text='<%# ArticlePack.Description %>' /><br />
    <asp:Button ID="applyButton" runat="server" Text="Назад" OnClick="applyButton_Click" />
  </asp:Panel>
</asp:Content>
