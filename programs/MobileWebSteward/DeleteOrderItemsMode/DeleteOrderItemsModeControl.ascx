<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode.DeleteOrderItemsModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<pos:LightBlueTopDockedPanel ID="LightBlueTopDockedPanel1" runat="server"><div>Зал: <asp:Label ID="hallNameLable" runat="server" /> <asp:Label ID="tableNameLabel" runat="server" /> Заказ <asp:Label ID="orderNumberLabel" runat="server" /></div></pos:LightBlueTopDockedPanel>
<asp:PlaceHolder ID="deleteOrderItemsModeHeaderPlaceHolder" runat="server" />
<pos:MulticolumnTableControl ID="deleteOrderItemsPlaceHolder" runat="server" />
<div><asp:ImageButton ID="deleteOrderItemsApplyButton" runat="server" AlternateText="Сохранить" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="deleteOrderItemsApplyButton_Click" /> <asp:ImageButton ID="deleteOrderItemsCancelButton" runat="server" AlternateText="Отменить" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="deleteOrderItemsCancelButton_Click" /></div>
<asp:Panel ID="cancelReasonSelectPanel" runat="server" CssClass="popup">
Причина отмены:<asp:PlaceHolder ID="cancelReasonModelPanelPlaceHolder" runat="server" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="invisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="invisibleButton" PopupControlID="cancelReasonSelectPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
