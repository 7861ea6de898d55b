<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;
        form1.DataSource = new MForm.Tests.Pages.Person { Name = "Grace", Addresses = { new MForm.Tests.Pages.Address { City = "Arlington" } } };
        form1.DataBind();
    }
</script>
<html><body><form runat="server"><asp:ScriptManager ID="sm" runat="server" />
<mf:Root ID="form1" Name="person" runat="server">
  <Contents>
    <mf:Leaf Name="name" runat="server"><Modifiers><t:RecordingModifier /></Modifiers></mf:Leaf>
    <mf:Branch Name="address" MinOccurs="2" MaxOccurs="2" runat="server"><Contents><mf:Leaf Name="city" runat="server" /></Contents></mf:Branch>
  </Contents>
</mf:Root>
</form></body></html>
