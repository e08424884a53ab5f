<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.PackPropertyControl" %>
<div><asp:Label ID="labelDescription" runat="server" /> <asp:TextBox ID="textBoxValue" runat="server" /></div>
