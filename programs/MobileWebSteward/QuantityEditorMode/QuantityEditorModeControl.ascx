<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode.QuantityEditorModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:PlaceHolder ID="headerPlaceHolder" runat="server" />
<pos:MulticolumnTableControl ID="quantityEditModeItemsPlaceHolder" runat="server" />
<div><asp:ImageButton ID="quantityEditModeApplyButton" runat="server" AlternateText="Сохранить" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="quantityEditModeApplyButton_Click" /> <asp:ImageButton ID="quantityEditModeCancelButton" runat="server" AlternateText="Отменить" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="quantityEditModeCancelButton_Click" /></div>
<asp:PlaceHolder ID="footerPlaceHolder" runat="server" />
<asp:Panel ID="cancelReasonSelectPanel" runat="server" CssClass="popup">
Причина отмены:<asp:PlaceHolder ID="cancelReasonModelPanelPlaceHolder" runat="server" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="invisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="invisibleButton" PopupControlID="cancelReasonSelectPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
