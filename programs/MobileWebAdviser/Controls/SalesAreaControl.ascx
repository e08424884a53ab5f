<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.SalesAreaControl" %>
<div><asp:Label ID="Label1" runat="server" Text="Площадка: " /><asp:LinkButton ID="linkButton" runat="server" OnClick="viewGroupLinkButton_Click" />
<asp:Label ID="Label3" runat="server" Text=" Адрес: " /><asp:TextBox ID="addressTextBox" runat="server" ReadOnly="true" />
<asp:Label ID="Label2" runat="server" Text=" " /><asp:LinkButton ID="viewGroupLinkButton" runat="server" Text="Выбрать" OnClick="viewGroupLinkButton_Click" /></div>
