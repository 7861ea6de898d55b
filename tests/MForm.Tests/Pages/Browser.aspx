<%@ Page Language="C#" %>
<html><body><form runat="server"><asp:ScriptManager ID="sm" runat="server" />
<mf:Root ID="form1" Name="person" DataSourceID="xml1" runat="server">
  <CulturalContext><Formattings><mf:DateTimeFormatting DataType="Date" Format="dd.MM.yyyy" /></Formattings></CulturalContext>
  <Contents>
    <mf:Leaf Name="name" runat="server"><Additions><mfa:DescriptionInfo InfoText="First and last name" runat="server" /></Additions></mf:Leaf>
    <mf:Leaf Name="born" DataType="Date" runat="server"><Additions><mfa:DataTypeConstraint InfoText="Born is no date." runat="server" /></Additions></mf:Leaf>
    <mf:Branch Name="address" MinOccurs="0" MaxOccurs="3" runat="server"><Contents>
      <mf:Leaf Name="city" runat="server" />
      <mf:Leaf Name="room" DataType="Int" runat="server"><Additions>
        <mfa:DescriptionInfo InfoText="Room number" runat="server" /><mfa:DataTypeConstraint InfoText="Room is no number." runat="server" />
      </Additions></mf:Leaf>
    </Contents></mf:Branch>
    <mf:Choice runat="server"><Contents><mf:Leaf Name="email" runat="server" /><mf:Leaf Name="phone" runat="server" /></Contents></mf:Choice>
  </Contents>
</mf:Root>
<asp:XmlDataSource ID="xml1" runat="server" DataFile="~/person.xml" />
<mf:RootValidator ID="v" ControlToValidate="form1" runat="server" />
<asp:Button ID="save" runat="server" Text="Save" />
</form></body></html>
