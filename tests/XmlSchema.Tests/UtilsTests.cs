/*
 * Checks helper utilities, one behavior per test: root-name listing over a set holding two
 * schemas, prefix resolution through an XmlNamespaceManager, parsing of name{param,...} lists,
 * loading and compiling a schema file, and extracting top-level appinfo markup. Most schemas are
 * built inline with the Schemas helpers; the file test writes its own schema text to a temporary
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute.ValueParameter;
using JALRERIX.Tools.Xml.Schema.Utils;
using Xunit;

namespace XmlSchema.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GetRootNamesListsTheTopLevelElementsOfTheMainSchemaOnly()
        {
            var set = new XmlSchemaSet();
            set.Add(Schemas.Read("<xs:element name='first'/><xs:complexType name='t'/><xs:element name='second'/>"));
            // A second schema in another namespace, plus a global complexType between the two
            // elements, checks that only the first schema's elements are listed, in document
            // order.
            set.Add(Schemas.Read("<xs:element name='other'/>", target: "urn:other"));
            set.Compile();

            Assert.Equal(new[] { "first", "second" }, new SchemaProber(set).GetRootNames());
        }

        [Fact]
        public void NameResolverResolvesThePrefixThroughTheManager()
        {
            var manager = new XmlNamespaceManager(new NameTable());
            manager.AddNamespace("t", "urn:t");

            var name = new NameResolver("t", "order", manager);

            Assert.Equal("t", name.Prefix);
            Assert.Equal("order", name.LocalName);
            Assert.Equal(new XmlQualifiedName("order", "urn:t"), name.Name);
        }

        [Fact]
        public void NameResolverWithoutPrefixTakesTheDefaultNamespace()
        {
            var manager = new XmlNamespaceManager(new NameTable());
            // Binding the empty prefix sets the default namespace, which the one-name constructor
            // is expected to pick up while leaving Prefix null.
            manager.AddNamespace("", "urn:default");

            var name = new NameResolver("order", manager);

            Assert.Null(name.Prefix);
            Assert.Equal("urn:default", name.Namespace);
        }

        [Fact]
        public void GetNamespaceOfAnUnknownPrefixIsNull()
        {
            // A fresh manager has no binding for the prefix, so no namespace is found.
            Assert.Null(NameResolver.GetNamespace("unknown", new XmlNamespaceManager(new NameTable())));
        }

        [Fact]
        public void GetValueParametersSplitsNamesAndTheirBracedParameters()
        {
            // Entries are split on both ';' and ',', yet commas inside braces separate parameters
            // instead, so '1,5' gives two parameters; a name without braces gets an empty
            // parameter list.
            var values = ValueParameters.GetValueParameters("range{1,5};list{a},plain");

            Assert.Equal(new[] { "range", "list", "plain" }, values.Select(v => v.valueName));
            Assert.Equal(new[] { "1", "5" }, values[0].parameters);
            Assert.Equal(new[] { "a" }, values[1].parameters);
            Assert.Empty(values[2].parameters);

            // An entry without braces before one with them.
            values = ValueParameters.GetValueParameters("plain,range{1,5}");
            Assert.Equal(new[] { "plain", "range" }, values.Select(v => v.valueName));
            Assert.Equal(new[] { "1", "5" }, values[1].parameters);
        }

        [Fact]
        public void GetSchemaSetReadsAndCompilesTheFile()
        {
            // GetTempFileName creates an empty file; it is overwritten below and deleted in
            // finally even when an assertion fails.
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<xs:schema xmlns:xs='" + Schemas.Xs + "' targetNamespace='urn:t'><xs:element name='a'/></xs:schema>");

                var set = SchemaUtils.GetSchemaSet(file);

                Assert.True(set.IsCompiled);
                Assert.NotNull(set.GlobalElements[new XmlQualifiedName("a", "urn:t")]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GetAppInfoGivesTheFirstTopLevelAppInfo()
        {
            // Only the third annotation qualifies: the first has documentation only and the
            // element's appinfo is nested, so the fourth, later appinfo must be ignored.
            var schema = Schemas.Read(
                "<xs:annotation><xs:documentation>d</xs:documentation></xs:annotation>" +
                "<xs:element name='a'><xs:annotation><xs:appinfo>inner</xs:appinfo></xs:annotation></xs:element>" +
                "<xs:annotation><xs:appinfo><t:setting>first</t:setting></xs:appinfo></xs:annotation>" +
                "<xs:annotation><xs:appinfo>second</xs:appinfo></xs:annotation>");

            var markup = SchemaUtils.GetAppInfo(schema);

            // Single() also asserts that the returned markup holds exactly one node, the t:setting
            // element.
            Assert.Equal("first", markup.Single().InnerText);
        }

        [Fact]
        public void GetAppInfoIsNullWithoutTopLevelAppInfo()
        {
            Assert.Null(SchemaUtils.GetAppInfo(Schemas.Read("<xs:element name='a'/>")));
        }
    }
}
