<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode.ModificatorsSelectItemControl" %>
<asp:LinkButton ID="addModificatorButon" runat="server" OnClick="addModificatorButon_Click"><asp:PlaceHolder ID="modificatorControlPlaceHolder" runat="server" /></asp:LinkButton>
