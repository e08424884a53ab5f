<%@ Page Language="C#" MasterPageFile="~/MonitorMaster.Master" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.DiscountCardForm" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
  <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/SymbolQuestion72x72.bmp" Width="24" Height="24" />
  <asp:Label ID="Label1" runat="server" Font-Bold="true">Дисконтная карта</asp:Label><br />
  <asp:Label ID="Label2" runat="server">Номер карты:</asp:Label>
  <asp:TextBox ID="cardIdTextBox" runat="server" />
  <asp:LinkButton ID="checkButton" runat="server" OnClick="checkButton_Click">Проверить</asp:LinkButton>
  <asp:Panel ID="Panel1" runat="server">
    <asp:Label ID="Label3" runat="server">Владелец:</asp:Label> <asp:TextBox ID="cardNameTextBox" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="Label5" runat="server">Карта:</asp:Label> <asp:TextBox ID="clientNameTextBox" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="Label4" runat="server">Штрихкод:</asp:Label> <asp:TextBox ID="groupTextBox" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="Label6" runat="server">Дата:</asp:Label> <asp:TextBox ID="birthdayTextBox" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="Label7" runat="server">Сумма:</asp:Label> <asp:TextBox ID="sumTextBox" runat="server" ReadOnly="true" />
  </asp:Panel>
  <asp:LinkButton ID="applyButton" runat="server" OnClick="applyButton_Click">Применить</asp:LinkButton> |
  <asp:LinkButton ID="cancelButton" runat="server" OnClick="cancelButton_Click">Отмена</asp:LinkButton>
</asp:Content>
