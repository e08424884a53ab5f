<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode.DeleteOrderModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<div>Зал: <asp:Label ID="hallNameLabel" runat="server" /> <asp:Label ID="tableNameLabel" runat="server" /></div>
<pos:MulticolumnTableControl ID="deleteOrderPlaceHolder" runat="server" />
<div><asp:ImageButton ID="deleteOrderApplyButton" runat="server" AlternateText="Удалить" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="deleteOrderApplyButton_Click" /> <asp:ImageButton ID="deleteOrderCancelButton" runat="server" AlternateText="Отменить" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="deleteOrderCancelButton_Click" /></div>
<asp:Panel ID="cancelReasonSelectPanel" runat="server" CssClass="popup">
Причина отмены:<asp:PlaceHolder ID="cancelReasonModelPanelPlaceHolder" runat="server" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="invisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="invisibleButton" PopupControlID="cancelReasonSelectPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
