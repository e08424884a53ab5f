<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.HallViewMode.HallViewModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<div>Зал: <asp:Label ID="hallNameLabel" runat="server" /></div>
<pos:MulticolumnTableControl ID="hallViewModePlaceHolder" runat="server" />
<div><asp:ImageButton ID="refreshButton" runat="server" AlternateText="Обновить" ImageUrl="~/Images/SymbolConfiguration3_16x16.png" OnClick="refreshButton_Click" /> <asp:ImageButton ID="backToHallSelectModeButton" runat="server" AlternateText="К залам" ImageUrl="~/Images/Stop16x16.png" OnClick="backToHallSelectModeButton_Click" /></div>
