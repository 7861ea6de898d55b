/*
 * Tests SchemaObjectHelper.Create on several kinds of schema object, through one interface for
 * names, occurrence bounds, default and fixed values, references and removal. Elements,
 * attributes, group references, facets and compositors are exercised, with a simple type standing
 * for any other object. All expected qualified names use the namespace urn:t.
 */
using System.Linq;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Helper;
using Xunit;

namespace XmlSchema.Tests
{
    public class SchemaObjectHelperTests
    {
        /// <summary>
        /// Compiled in a field initializer, and xUnit builds the class once per test, so the edits
        /// one test makes never reach the next. Box's sequence holds, in order, an optional
        /// unbounded item, a ref to member (a substitute for the abstract head), and a group ref
        /// used 0 to 3 times. Box also has three attributes, one for each use value.
        /// </summary>
        private readonly XmlSchemaSet set = Schemas.Compile(@"
  <xs:element name='head' abstract='true'/>
  <xs:element name='member' substitutionGroup='t:head'/>
  <xs:element name='box'>
    <xs:complexType>
      <xs:sequence>
        <xs:element name='item' type='xs:string' minOccurs='0' maxOccurs='unbounded'/>
        <xs:element ref='t:member'/>
        <xs:group ref='t:extras' minOccurs='0' maxOccurs='3'/>
      </xs:sequence>
      <xs:attribute name='required' use='required'/>
      <xs:attribute name='optional'/>
      <xs:attribute name='prohibited' use='prohibited'/>
    </xs:complexType>
  </xs:element>
  <xs:group name='extras'><xs:sequence><xs:element name='extra'/></xs:sequence></xs:group>
  <xs:simpleType name='size'><xs:restriction base='xs:int'><xs:maxInclusive value='9'/></xs:restriction></xs:simpleType>");

        /// <summary>
        /// The cast relies on box's anonymous complex type; BoxSequence likewise relies on its
        /// sequence particle.
        /// </summary>
        private XmlSchemaComplexType BoxType => (XmlSchemaComplexType)Schemas.Element(set, "box").SchemaType;
        private XmlSchemaSequence BoxSequence => (XmlSchemaSequence)BoxType.Particle;
        private XmlSchemaAttribute BoxAttribute(string name) => BoxType.Attributes.Cast<XmlSchemaAttribute>().Single(a => a.Name == name);

        [Fact]
        public void ElementHelperReadsAndEditsOccursDefaultAndFixed()
        {
            var item = (XmlSchemaElement)BoxSequence.Items[0];
            var helper = SchemaObjectHelper.Create(item);

            Assert.Equal(new[] { "item", "urn:t" }, new[] { helper.GetLocalName(), helper.GetNamespace() });
            Assert.Equal(0m, helper.GetMinOccurs());
            // maxOccurs='unbounded' reads as decimal.MaxValue, the value XmlSchemaParticle uses
            // for it.
            Assert.Equal(decimal.MaxValue, helper.GetMaxOccurs());

            helper.SetMaxOccurs(5);
            helper.SetDefault("d");
            helper.SetFixed("f");

            Assert.Equal(5m, item.MaxOccurs);
            Assert.Equal("d", item.DefaultValue);
            Assert.Equal("f", item.FixedValue);
            // Items[1] is the ref to t:member; GetRef gives only the local part, without the
            // namespace.
            Assert.Equal("member", SchemaObjectHelper.Create(BoxSequence.Items[1]).GetRef());
        }

        [Theory]
        [InlineData("required", 1, 1)]
        [InlineData("optional", 0, 1)]
        [InlineData("prohibited", 0, 0)]
        public void AttributeHelperMapsUseOntoOccurs(string name, int min, int max)
        {
            var helper = SchemaObjectHelper.Create(BoxAttribute(name));

            Assert.Equal(new decimal[] { min, max }, new[] { helper.GetMinOccurs(), helper.GetMaxOccurs() });
        }

        [Fact]
        public void AttributeHelperEditsDefaultAndFixed()
        {
            var attribute = BoxAttribute("optional");
            var helper = SchemaObjectHelper.Create(attribute);

            helper.SetDefault("d");
            helper.SetFixed("f");

            Assert.Equal("d", attribute.DefaultValue);
            Assert.Equal("f", attribute.FixedValue);
        }

        [Fact]
        public void GroupRefHelperReadsAndEditsTheReference()
        {
            var groupRef = (XmlSchemaGroupRef)BoxSequence.Items[2];
            var helper = SchemaObjectHelper.Create(groupRef);

            // For a group reference, the reference and the local name are both the group's name.
            Assert.Equal(new[] { "extras", "extras" }, new[] { helper.GetRef(), helper.GetLocalName() });
            Assert.Equal(new[] { 0m, 3m }, new[] { helper.GetMinOccurs(), helper.GetMaxOccurs() });

            helper.SetMaxOccurs(4);

            Assert.Equal(4m, groupRef.MaxOccurs);
        }

        [Fact]
        public void OtherObjectsGetTheNeutralDefaults()
        {
            var type = (XmlSchemaSimpleType)set.GlobalTypes[new System.Xml.XmlQualifiedName("size", "urn:t")];
            var helper = SchemaObjectHelper.Create(type);

            // Expected fallbacks for an object with no specific handling: ToString as the name, an
            // empty local name, a null namespace, and 1..1 occurs.
            Assert.Equal(type.ToString(), helper.GetName());
            Assert.Equal("", helper.GetLocalName());
            Assert.Null(helper.GetNamespace());
            Assert.Equal(new[] { 1m, 1m }, new[] { helper.GetMinOccurs(), helper.GetMaxOccurs() });
        }

        [Fact]
        public void FacetHelperSetsTheValueAndLeavesItsRestriction()
        {
            var type = (XmlSchemaSimpleType)set.GlobalTypes[new System.Xml.XmlQualifiedName("size", "urn:t")];
            var restriction = (XmlSchemaSimpleTypeRestriction)type.Content;
            var facet = (XmlSchemaFacet)restriction.Facets[0];
            var helper = SchemaObjectHelper.Create(facet);

            // On a facet, SetDefault writes the facet's Value, and Remove takes the restriction
            // that lists it.
            helper.SetDefault("7");
            Assert.Equal("7", facet.Value);

            helper.Remove(restriction);
            Assert.Empty(restriction.Facets);
        }

        [Fact]
        public void RemoveTakesTheObjectOutOfItsParent()
        {
            var member = Schemas.Element(set, "member");
            var item = BoxSequence.Items[0];
            var attribute = BoxAttribute("required");

            // For the top-level element the test passes a null parent and expects removal from the
            // schema's items; the local item and attribute are given their container.
            SchemaObjectHelper.Create(member).Remove(null);
            SchemaObjectHelper.Create(item).Remove(BoxSequence);
            SchemaObjectHelper.Create(attribute).Remove(BoxType);

            // A top-level element also stops naming its substitution head.
            Assert.True(member.SubstitutionGroup.IsEmpty);
            // Single() requires the set to hold exactly one schema.
            Assert.DoesNotContain(member, set.Schemas().Cast<System.Xml.Schema.XmlSchema>().Single().Items.Cast<XmlSchemaObject>());
            Assert.DoesNotContain(item, BoxSequence.Items.Cast<XmlSchemaObject>());
            Assert.DoesNotContain(attribute, BoxType.Attributes.Cast<XmlSchemaObject>());
        }

        [Fact]
        public void RemovedCompositorLeavesAnExtensionWithoutParticle()
        {
            // Built directly rather than compiled; removing its sequence with the extension as
            // parent should set Particle back to null.
            var extension = new XmlSchemaComplexContentExtension { Particle = new XmlSchemaSequence() };

            SchemaObjectHelper.Create(extension.Particle).Remove(extension);

            Assert.Null(extension.Particle);
        }
    }
}
