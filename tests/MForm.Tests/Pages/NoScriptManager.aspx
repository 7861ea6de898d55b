<%@ Page Language="C#" %>
<html><body><form runat="server">
<mf:Root ID="form1" Name="person" DataSourceID="xml1" runat="server">
  <Contents><mf:Leaf Name="name" runat="server" /></Contents>
</mf:Root>
<asp:XmlDataSource ID="xml1" runat="server" DataFile="~/person.xml" />
<mf:RootValidator ID="v" ControlToValidate="form1" runat="server" />
</form></body></html>
