<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MForm example</title></head>
<body>
<form runat="server">
  <asp:ScriptManager ID="sm" runat="server" />
  <mf:AddButtons ID="adds" runat="server" />
  <mf:Root ID="form1" Name="person" DataSourceID="xml1" runat="server">
    <CulturalContext><Formattings><mf:DateTimeFormatting DataType="Date" Format="dd.MM.yyyy" /></Formattings></CulturalContext>
    <Contents>
      <mf:Leaf Name="name" DisplayName="Name" runat="server">
        <Additions><mfa:DescriptionInfo InfoText="First and last name" runat="server" /></Additions>
      </mf:Leaf>
      <mf:Leaf Name="born" DisplayName="Born" DataType="Date" runat="server">
        <Additions><mfa:DataTypeConstraint InfoText="Born must be a date (dd.MM.yyyy). " runat="server" /></Additions>
      </mf:Leaf>
      <mf:Branch Name="address" DisplayName="Address" MinOccurs="0" MaxOccurs="3" runat="server">
        <Contents><mf:Leaf Name="city" DisplayName="City" runat="server" /></Contents>
      </mf:Branch>
      <mf:Choice runat="server">
        <Contents>
          <mf:Leaf Name="email" DisplayName="E-mail" runat="server" />
          <mf:Leaf Name="phone" DisplayName="Phone" runat="server" />
        </Contents>
      </mf:Choice>
    </Contents>
  </mf:Root>
  <asp:XmlDataSource ID="xml1" runat="server" DataFile="~/person.xml" />
  <mf:RootValidator ID="validator" ControlToValidate="form1" runat="server" />
  <asp:Button ID="save" runat="server" Text="Save" />
</form>
</body>
</html>
