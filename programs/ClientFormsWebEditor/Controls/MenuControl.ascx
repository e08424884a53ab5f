<%@ Control Language="C#" %>
<p>
  <asp:HyperLink runat="server" NavigateUrl="~/ClientInfo.aspx" Text="Клиент" /> |
  <asp:HyperLink runat="server" NavigateUrl="~/ClientForms.aspx" Text="Анкеты" /> |
  <asp:HyperLink runat="server" NavigateUrl="~/Accounts.aspx" Text="Счета" />
</p>
