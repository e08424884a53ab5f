<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms.AuthorizationForm" MasterPageFile="~/Forms/Plugin.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
<asp:Label ID="UserNameLabel" runat="server" Text="Пользователь: " /><asp:TextBox ID="textBoxUserName" runat="server" />
<asp:Label ID="labelLoginReq" runat="server" Text="*" ForeColor="Red" Visible="false" /><br />
<asp:Label ID="PasswordLabel" runat="server" Text="Пароль: " /><asp:TextBox ID="textBoxPassword" runat="server" TextMode="Password" />
<asp:Label ID="labelPasswordReq" runat="server" Text="*" ForeColor="Red" Visible="false" /><br />
<asp:Button ID="buttonLogin" runat="server" Text="Войти" OnClick="LoginButton_Click" /><br />
<span style="color:red"><asp:Literal ID="labelFailureText" runat="server" /></span>
<asp:Literal ID="literalServerError" runat="server" />
</asp:Content>
