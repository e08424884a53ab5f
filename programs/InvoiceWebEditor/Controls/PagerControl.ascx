<%@ Control Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls.PagerControl" %>
<div>
  <asp:ImageButton ID="firstButton" runat="server" ImageUrl="~/Images/First16_16.bmp" AlternateText="Первая" OnClick="firstButton_Click" />
  <asp:ImageButton ID="firstButtonDisable" runat="server" ImageUrl="~/Images/First16_16_Dis.bmp" AlternateText="Первая" Enabled="false" />
  <asp:ImageButton ID="previousButton" runat="server" ImageUrl="~/Images/Previous16_16.bmp" AlternateText="Назад" OnClick="previousButton_Click" />
  <asp:ImageButton ID="previousButtonDisable" runat="server" ImageUrl="~/Images/Previous16_16_Dis.bmp" AlternateText="Назад" Enabled="false" />
  <asp:Label ID="threeDotsLeft" runat="server">...</asp:Label>
  <asp:LinkButton ID="twoStepsLeft" runat="server" OnClick="twoStepsLeft_Click" />
  <asp:LinkButton ID="oneStepLeft" runat="server" OnClick="oneStepLeft_Click" />
  <asp:Label ID="currentLabel" runat="server" Font-Bold="true" />
  <asp:LinkButton ID="oneStepRight" runat="server" OnClick="oneStepRight_Click" />
  <asp:LinkButton ID="twoStepsRight" runat="server" OnClick="twoStepsRight_Click" />
  <asp:Label ID="threeDotsRight" runat="server">...</asp:Label>
  <asp:ImageButton ID="nextButton" runat="server" ImageUrl="~/Images/Next16_16.bmp" AlternateText="Вперед" OnClick="nextButton_Click" />
  <asp:ImageButton ID="nextButtonDisable" runat="server" ImageUrl="~/Images/Next16_16_Dis.bmp" AlternateText="Вперед" Enabled="false" />
  <asp:ImageButton ID="lastButton" runat="server" ImageUrl="~/Images/Last16_16.bmp" AlternateText="Последняя" OnClick="lastButton_Click" />
  <asp:ImageButton ID="lastButtonDisable" runat="server" ImageUrl="~/Images/Last16_16_Dis.bmp" AlternateText="Последняя" Enabled="false" />
</div>
