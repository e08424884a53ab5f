<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.DiscountCardForm" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="~/Images/Banner.gif" />
<asp:Label ID="Label1" runat="server" Text="Дисконтная карта" /><br />
<asp:Label ID="Label2" runat="server" Text="Код карты: " /><asp:TextBox ID="cardIdTextBox" runat="server" />
<asp:LinkButton ID="checkButton" runat="server" Text="Проверить" OnClick="checkButton_Click" />
<asp:Panel ID="PanelInfo" runat="server">
<asp:Label ID="Label3" runat="server" Text="Карта: " /><asp:TextBox ID="cardNameTextBox" runat="server" ReadOnly="true" /><br />
<asp:Label ID="Label5" runat="server" Text="Клиент: " /><asp:TextBox ID="clientNameTextBox" runat="server" ReadOnly="true" /><br />
<asp:Label ID="Label4" runat="server" Text="Группа: " /><asp:TextBox ID="groupTextBox" runat="server" ReadOnly="true" /><br />
<asp:Label ID="Label6" runat="server" Text="День рождения: " /><asp:TextBox ID="birthdayTextBox" runat="server" ReadOnly="true" /><br />
<asp:Label ID="Label7" runat="server" Text="Сумма: " /><asp:TextBox ID="sumTextBox" runat="server" ReadOnly="true" /><br />
<asp:LinkButton ID="applyButton" runat="server" Text="Применить" OnClick="applyButton_Click" />
</asp:Panel>
<asp:LinkButton ID="cancelButton" runat="server" Text="Отмена" OnClick="cancelButton_Click" />
</asp:Content>
