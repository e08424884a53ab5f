<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls.ClientFormEditControl" %>
<asp:Label ID="nameLabel" runat="server" Text="Анкета" />
<asp:TextBox ID="nameTextBox" runat="server" />
<asp:LinkButton ID="editButton" runat="server" Text="Изменить" PostBackUrl="~/ClientForms.aspx" />
