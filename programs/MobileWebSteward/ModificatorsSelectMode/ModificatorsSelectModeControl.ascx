<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode.ModificatorsSelectModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:PlaceHolder ID="modificatorsSelectModeHeaderPlaceHolder" runat="server" />
<pos:HeaderedLightBlueWhitePanel ID="lastItemInfoControl" runat="server" HeaderText="Позиция"><asp:PlaceHolder ID="lastAddedModificatorPlaceHolder" runat="server" /></pos:HeaderedLightBlueWhitePanel>
<pos:MulticolumnTableControl ID="modificatorsPlaceHolder" runat="server" />
<div><asp:ImageButton ID="modificatorsSelectApplyButton" runat="server" AlternateText="Готово" ImageUrl="~/Images/SymbolCheck16x16.png" OnClick="invoiceSelectApplyButton_Click" /><pos:WhitePanel ID="modificatorsSelectCancelPanel" runat="server"><asp:ImageButton ID="modificatorsSelectCancelButton" runat="server" AlternateText="Отмена" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="invoiceSelectCancelButton_Click" /></pos:WhitePanel></div>
