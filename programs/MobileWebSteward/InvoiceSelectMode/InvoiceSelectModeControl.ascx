<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode.InvoiceSelectModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:PlaceHolder ID="invoiceSelectModeHeaderPlaceHolder" runat="server" />
<pos:HeaderedLightBlueWhitePanel ID="lastItemInfoControl" runat="server" HeaderText="Последняя позиция"><asp:PlaceHolder ID="lastAddedPackPlaceHolder" runat="server" /><asp:ImageButton ID="addModificatorsButton" runat="server" AlternateText="Модификаторы" ImageUrl="~/Images/SymbolAdd2.png" OnClick="addModificatorsButton_Click" /></pos:HeaderedLightBlueWhitePanel>
<pos:MulticolumnTableControl ID="invoiceSelectModePlaceHolder" runat="server" />
<pos:WhitePanel ID="levelUpPanel" runat="server"><asp:ImageButton ID="levelUpButton" runat="server" AlternateText="Вверх" ImageUrl="~/Images/Start16x16.png" OnClick="levelUpButton_Click" /></pos:WhitePanel>
<asp:ImageButton ID="confirmModeButton" runat="server" AlternateText="К подтверждению" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="confirmModeButton_Click" />
<pos:WhitePanel ID="invoiceSelectApplyPanel" runat="server"><asp:ImageButton ID="invoiceSelectApplyButton" runat="server" AlternateText="Сохранить" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="invoiceSelectApplyButton_Click" /> <asp:ImageButton ID="invoiceSelectCancelButton" runat="server" AlternateText="Отменить" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="invoiceSelectCancelButton_Click" /></pos:WhitePanel>
<pos:WhitePanel ID="addTarificationItemPanel" runat="server"><asp:ImageButton ID="addTarificationItemButtom" runat="server" AlternateText="Тарификация" ImageUrl="~/Images/Time16x16.png" OnClick="addTarificationItemButtom_Click" /></pos:WhitePanel>
<asp:PlaceHolder ID="invoiceSelectModeFooterPlaceHolder" runat="server" />
