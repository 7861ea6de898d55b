<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (IsPostBack) result.Text = IsValid + "|" + v.ErrorMessage;
    }
</script>
<html><body><form runat="server"><asp:ScriptManager ID="sm" runat="server" />
<mf:Root ID="form1" Name="person" DataSourceID="xml1" runat="server">
  <Contents>
    <mf:Leaf Name="name" runat="server"><Additions><t:NotEmptyConstraint InfoText="Name missing." runat="server" /></Additions></mf:Leaf>
    <mf:Branch Name="address" MinOccurs="0" MaxOccurs="3" runat="server"><Contents>
      <mf:Leaf Name="city" runat="server"><Additions><t:NotEmptyConstraint InfoText="City missing." runat="server" /></Additions></mf:Leaf>
    </Contents></mf:Branch>
  </Contents>
</mf:Root>
<asp:XmlDataSource ID="xml1" runat="server" DataFile="~/person.xml" />
<mf:RootValidator ID="v" ControlToValidate="form1" runat="server" />
<asp:Button ID="save" runat="server" Text="Save" />
<i id="result"><asp:Literal ID="result" runat="server" /></i>
</form></body></html>
