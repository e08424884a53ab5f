<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode.GroupNavigateControl" %>
<div><asp:PlaceHolder ID="groupNavigateControlPlaceHolder" runat="server" /></div>
