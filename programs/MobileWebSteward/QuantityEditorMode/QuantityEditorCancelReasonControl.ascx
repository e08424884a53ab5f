<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode.QuantityEditorCancelReasonControl" %>
<%@ Register Assembly="QuaneRen" Namespace="QuaneRen.POSWebPanels" TagPrefix="pos" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:LinkButton ID="selectCancelReasonButton" runat="server" OnClick="selectCancelReasonButton_Click"><pos:WhitePanel ID="WhitePanel1" runat="server"><asp:Label ID="cancelReasonName" runat="server" /></pos:WhitePanel></asp:LinkButton>
