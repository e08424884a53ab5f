<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.CommonControls.QuantityEditControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Panel ID="quantityEditControlPanel" runat="server" CssClass="popup">
<div><asp:Label ID="articleNameLabel" runat="server" /> <asp:Label ID="packPrice" runat="server" /></div>
<div><asp:Label ID="Label1" runat="server" Text="Количество:" /> <asp:TextBox ID="quantityTextBox" runat="server" /> <asp:Label ID="editedPackName" runat="server" /></div>
<div><asp:Button ID="oneButton" runat="server" Text="1," OnClick="oneButton_Click" /> <asp:Button ID="zeroButton" runat="server" Text="0," OnClick="zeroButton_Click" /></div>
<asp:Label ID="errorFormatLabel" runat="server" Text="Неверный формат количества" Visible="false" ForeColor="Red" />
<div><asp:Button ID="applyButton" runat="server" Text="Применить" OnClick="applyButton_Click" /> <asp:Button ID="cancelButton" runat="server" Text="Отмена" OnClick="cancelButton_Click" Visible="false" /> <asp:Button ID="closeButton" runat="server" Text="Закрыть" /></div>
</asp:Panel>
<asp:Button ID="quantityEditInvisibleButton" runat="server" Text="" style="display:none" />
<ajax:ModalPopupExtender ID="modalPopupExtender" runat="server" TargetControlID="quantityEditInvisibleButton" PopupControlID="quantityEditControlPanel" CancelControlID="closeButton" OkControlID="applyButton" BackgroundCssClass="popupBackground" />
