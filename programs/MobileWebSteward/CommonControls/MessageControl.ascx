<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.MessageControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Panel ID="messageControlPanel" runat="server" CssClass="popup">
<asp:Label ID="messageLabel" runat="server" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="messageControlEditInvisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="messageControlModalPopupExtender" runat="server" TargetControlID="messageControlEditInvisibleButton" PopupControlID="messageControlPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
