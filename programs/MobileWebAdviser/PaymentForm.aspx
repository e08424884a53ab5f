<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.PaymentForm" MasterPageFile="~/MonitorMaster.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
<asp:ScriptManager ID="ScriptManager" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Оплата" /><br />
<asp:Label ID="Label3" runat="server" Text="К оплате: " /><asp:TextBox ID="textBoxPaySum" runat="server" ReadOnly="true" /><br />
<asp:Label ID="labelClientSum" runat="server" Text="Получено: " /><asp:TextBox ID="textBoxClientSum" runat="server" AutoPostBack="true" OnTextChanged="textBoxClientSum_TextChanged" />
<ajax:FilteredTextBoxExtender ID="textBoxExtenderNumbers" runat="server" TargetControlID="textBoxClientSum" FilterType="Custom" ValidChars="0123456789.," /><br />
<asp:Label ID="labelRest" runat="server" Text="Сдача: " /><asp:TextBox ID="textBoxRest" runat="server" ReadOnly="true" /><br />
<asp:LinkButton ID="applyButton" runat="server" Text="Оплатить" OnClick="applyButton_Click" />
</asp:Panel>
</asp:Content>
