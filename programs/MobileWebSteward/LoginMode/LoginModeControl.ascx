<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.LoginMode.LoginModeControl" %>
<div>Пароль: <asp:TextBox ID="passwordTextBox" runat="server" TextMode="Password" /> <asp:Button ID="authenticateButton" runat="server" Text="Войти" OnClick="authenticateButton_Click" /></div>
<div><asp:Label ID="passwordNeededLabel" runat="server" Text="Введите пароль" Visible="false" ForeColor="Red" />
<asp:Label ID="incorrectPasswordLabel" runat="server" Text="Неверный пароль" Visible="false" ForeColor="Red" /></div>
