<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.ModificatorControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:LinkButton ID="modificatorButton" runat="server" OnClick="modificatorButton_Click">
<pos:OrangePanel ID="modificatorControlPanel" runat="server"><asp:Image ID="modificatorLeftImage" runat="server" ImageUrl="~/Images/Time16x16.png" /><asp:PlaceHolder ID="modificatorControlPlaceHolder" runat="server" /><asp:Image ID="modificatorRightImage" runat="server" ImageUrl="~/Images/Time16x16.png" /></pos:OrangePanel>
</asp:LinkButton>
