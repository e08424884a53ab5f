<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls.PagerControl" %>
<div>
<asp:ImageButton ID="firstButton" runat="server" ImageUrl="~/Images/First.gif" AlternateText="&lt;&lt;" OnClick="firstButton_Click" /><asp:ImageButton ID="firstButtonDisable" runat="server" ImageUrl="~/Images/First.gif" AlternateText="&lt;&lt;" Enabled="false" />
<asp:ImageButton ID="previousButton" runat="server" ImageUrl="~/Images/Previous.gif" AlternateText="&lt;" OnClick="previousButton_Click" /><asp:ImageButton ID="previousButtonDisable" runat="server" ImageUrl="~/Images/Previous.gif" AlternateText="&lt;" Enabled="false" />
<asp:Label ID="threeDotsLeft" runat="server" Text="..." />
<asp:LinkButton ID="twoStepsLeft" runat="server" OnClick="twoStepsLeft_Click" />
<asp:LinkButton ID="oneStepLeft" runat="server" OnClick="oneStepLeft_Click" />
<asp:Label ID="currentLabel" runat="server" Font-Bold="true" />
<asp:LinkButton ID="oneStepRight" runat="server" OnClick="oneStepRight_Click" />
<asp:LinkButton ID="twoStepsRight" runat="server" OnClick="twoStepsRight_Click" />
<asp:Label ID="threeDotsRight" runat="server" Text="..." />
<asp:ImageButton ID="nextButton" runat="server" ImageUrl="~/Images/Next.gif" AlternateText="&gt;" OnClick="nextButton_Click" /><asp:ImageButton ID="nextButtonDisable" runat="server" ImageUrl="~/Images/Next.gif" AlternateText="&gt;" Enabled="false" />
<asp:ImageButton ID="lastButton" runat="server" ImageUrl="~/Images/Last.gif" AlternateText="&gt;&gt;" OnClick="lastButton_Click" /><asp:ImageButton ID="lastButtonDisable" runat="server" ImageUrl="~/Images/Last.gif" AlternateText="&gt;&gt;" Enabled="false" />
</div>
