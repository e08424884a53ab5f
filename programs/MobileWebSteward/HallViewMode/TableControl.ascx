<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.HallViewMode.TableControl" %>
<asp:LinkButton ID="tableSelectButtom" runat="server" OnClick="tableSelectButtom_Click"><asp:Label ID="tableLabel" runat="server" /></asp:LinkButton>
