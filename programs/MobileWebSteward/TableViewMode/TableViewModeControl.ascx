<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.TableViewMode.TableViewModeControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<div>Зал: <asp:Label ID="hallNameLabel" runat="server" /> <asp:Label ID="tableNameLabel" runat="server" /></div>
<pos:MulticolumnTableControl ID="tableViewPlaceHolder" runat="server" />
<div><asp:ImageButton ID="createOrderButton" runat="server" AlternateText="Новый заказ" ImageUrl="~/Images/SymbolAdd16x16.png" OnClick="createOrderButton_Click" /> <asp:ImageButton ID="deleteOrderButton" runat="server" AlternateText="Удалить заказы" ImageUrl="~/Images/SymbolDelete16x16.png" OnClick="deleteOrderButton_Click" /> <asp:ImageButton ID="backToHallViewModeButton" runat="server" AlternateText="К столам" ImageUrl="~/Images/Stop16x16.png" OnClick="backToHallViewModeButton_Click" /></div>
