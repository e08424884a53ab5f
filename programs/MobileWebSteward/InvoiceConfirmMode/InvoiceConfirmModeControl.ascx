<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode.InvoiceConfirmModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<div>Зал: <asp:Label ID="hallNameLable" runat="server" /> <asp:Label ID="tableNameLabel" runat="server" /> Заказ <asp:Label ID="orderNumberStaticLabel" runat="server" Text="№" /><asp:Label ID="orderNumberLabel" runat="server" /></div>
<asp:PlaceHolder ID="invoiceConfirmModeHeaderPlaceHolder" runat="server" />
<pos:MulticolumnTableControl ID="invoiceConfirmModePlaceHolder" runat="server" />
<div><asp:ImageButton ID="applyButton" runat="server" AlternateText="Подтвердить" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="applyButton_Click" /> <asp:ImageButton ID="cancelButton" runat="server" AlternateText="Отменить" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="cancelButton_Click" /> <asp:ImageButton ID="backToInvoiceSelectionButton" runat="server" AlternateText="К выбору" ImageUrl="~/Images/Stop16x16.png" OnClick="backToInvoiceSelectionButton_Click" /></div>
<asp:Panel ID="actionSelectPanel" runat="server" CssClass="popup">
<asp:LinkButton ID="addModificatorButton" runat="server" OnClick="addModificatorButton_Click" Text="Модификаторы" /> <asp:LinkButton ID="editButton" runat="server" OnClick="editButton_Click" Text="Количество" /> <asp:LinkButton ID="deleteButton" runat="server" OnClick="deleteButton_Click" Text="Удалить" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="invisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="invisibleButton" PopupControlID="actionSelectPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
<asp:PlaceHolder ID="invoiceConfirmModeQuantityEditPlaceHolder" runat="server" />
