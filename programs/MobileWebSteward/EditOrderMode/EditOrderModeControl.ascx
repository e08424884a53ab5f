<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode.EditOrderModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<pos:LightBlueTopDockedPanel ID="LightBlueTopDockedPanel1" runat="server"><div>Зал: <asp:Label ID="hallNameLable" runat="server" /> <asp:Label ID="tableNameLabel" runat="server" /> Заказ <asp:Label ID="orderNumberLabel" runat="server" /></div></pos:LightBlueTopDockedPanel>
<asp:PlaceHolder ID="editOrderModeHeaderPlaceHolder" runat="server" />
<pos:MulticolumnTableControl ID="editOrderPlaceHolder" runat="server" />
<pos:WhitePanel ID="addButtonPanel" runat="server"><asp:ImageButton ID="addItemButton" runat="server" AlternateText="Добавить" ImageUrl="~/Images/SymbolAdd16x16.png" OnClick="addItemButton_Click" /> <asp:ImageButton ID="editItemButton" runat="server" AlternateText="Количество" ImageUrl="~/Images/SymbolEdit16x16.png" OnClick="editItemButton_Click" /> <asp:ImageButton ID="removeItemButton" runat="server" AlternateText="Удалить позиции" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="removeItemButton_Click" /> <asp:ImageButton ID="backToTableViewModeButton" runat="server" AlternateText="К заказам" ImageUrl="~/Images/Stop16x16.png" OnClick="backToTableViewModeButton_Click" /></pos:WhitePanel>
<asp:Panel ID="actionSelectPanel" runat="server" CssClass="popup">
<asp:LinkButton ID="startItemButton" runat="server" OnClick="startItemButton_Click" Text="Старт" /> <asp:LinkButton ID="pauseButton" runat="server" OnClick="pauseButton_Click" Text="Пауза" /> <asp:LinkButton ID="stopButton" runat="server" OnClick="stopButton_Click" Text="Стоп" />
<asp:Button ID="closeButton" runat="server" Text="Закрыть" />
</asp:Panel>
<asp:Button ID="invisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="invisibleButton" PopupControlID="actionSelectPanel" CancelControlID="closeButton" BackgroundCssClass="popupBackground" />
<asp:PlaceHolder ID="invoiceConfirmModeQuantityEditPlaceHolder" runat="server" />
