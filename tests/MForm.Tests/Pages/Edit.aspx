<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Init(object sender, EventArgs e)
    {
        if (Request.QueryString["mode"] == "View") form1.Mode = JALRERIX.Tools.WebControls.MForm.Generator.FormBuilderMode.View;
    }
</script>
<html><body><form runat="server"><asp:ScriptManager ID="sm" runat="server" />
<mf:Root ID="form1" Name="person" DataSourceID="xml1" runat="server">
  <CulturalContext><Formattings><mf:DateTimeFormatting DataType="Date" Format="dd.MM.yyyy" /></Formattings></CulturalContext>
  <Contents>
    <mf:Leaf Name="id" OffspringType="Attribute" runat="server" />
    <mf:Leaf Name="name" runat="server" />
    <mf:Leaf Name="born" DataType="Date" runat="server" />
    <mf:Branch Name="address" MinOccurs="0" MaxOccurs="3" runat="server"><Contents><mf:Leaf Name="city" runat="server" /></Contents></mf:Branch>
    <mf:Choice runat="server"><Contents><mf:Leaf Name="email" runat="server" /><mf:Leaf Name="phone" runat="server" /></Contents></mf:Choice>
  </Contents>
</mf:Root>
<asp:XmlDataSource ID="xml1" runat="server" DataFile="~/person.xml" />
<asp:Button ID="save" runat="server" Text="Save" />
</form></body></html>
