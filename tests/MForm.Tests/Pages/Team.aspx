<%@ Page Language="C#" %>
<%@ Import Namespace="JALRERIX.Tools.WebControls.MForm.Controls" %>
<%@ Import Namespace="JALRERIX.Tools.WebControls.MForm.Controls.Items" %>
<script runat="server">
    protected void Page_Init(object sender, EventArgs e)
    {
        titles.Controls.Add(new JALRERIX.Tools.WebControls.MForm.Controls.Titles.FormTitleControl { Text = "Team" });
    }

    protected void Colour_Init(object sender, EventArgs e)
    {
        var template = new JALRERIX.Tools.WebControls.MForm.Controls.DefaultTemplates.ListBoxValueHandlerTemplate();
        foreach (var colour in new[] { "red", "green", "blue" }) template.AddListItem(new ListItem(colour));
        ((Leaf)sender).ValueHandlerTemplate = template;
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        result.Text = ((LeafItem)form1.SelectSingle("/team/colour")).DataTypeValue;
    }
</script>
<html><body><form runat="server"><asp:ScriptManager ID="sm" runat="server" />
<asp:PlaceHolder ID="titles" runat="server" />
<mf:Root ID="form1" Name="team" DataSourceID="xml1" runat="server">
  <CulturalContext><Formattings><mf:DateTimeFormatting DataType="GMonthDay" Format="dd.MM" /></Formattings></CulturalContext>
  <Contents><mf:Leaf Name="colour" OnInit="Colour_Init" runat="server" /><mf:Leaf Name="founded" DataType="GMonthDay" runat="server" /></Contents>
</mf:Root>
<asp:XmlDataSource ID="xml1" runat="server"><Data><team><colour>green</colour><founded>--12-10</founded></team></Data></asp:XmlDataSource>
<i id="result"><asp:Literal ID="result" runat="server" /></i>
</form></body></html>
