<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.InactiveOrderItemControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<pos:InactivePanel ID="inactiveOrderItemControlPanel" runat="server">
<asp:Image ID="inactiveOrderItemLeftImage" runat="server" ImageUrl="~/Images/Time16x16.png" /><asp:PlaceHolder ID="inactiveOrderItemControlPlaceHolder" runat="server" /><asp:Image ID="inactiveOrderItemRightImage" runat="server" ImageUrl="~/Images/Time16x16.png" />
</pos:InactivePanel>
