<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.LoginForm"  %>
<html><head runat="server"><title>Mobile Adviser: вход</title></head><body><form id="form1" runat="server">
<asp:Panel ID="panelMain" runat="server">
<asp:Label ID="labelCaption" runat="server" Text="Вход кассира" /><br />
<asp:Literal ID="Literal1" runat="server" Text="Торговая площадка: " /><asp:TextBox ID="textBoxSAName" runat="server" ReadOnly="true" />
<asp:LinkButton ID="buttonChangeSA" runat="server" Text="Выбрать" OnClick="buttonChangeSA_Click" /><br />
<asp:Literal ID="Literal2" runat="server" Text="Кассир: " /><asp:TextBox ID="textBoxLogin" runat="server" /><br />
<asp:Literal ID="Literal3" runat="server" Text="Пароль: " /><asp:TextBox ID="textBoxPassword" runat="server" TextMode="Password" /><br />
<asp:LinkButton ID="buttonEnter" runat="server" Text="Войти" OnClick="applyButton_Click" /><br />
<asp:Literal ID="literalError" runat="server" />
</asp:Panel>
</form></body></html>
