using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Xml;
using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using Xunit;

namespace MForm.Tests
{
    /// <summary>
    /// Root.SelectSingle over a Root bound in code to a person with two addresses, a "lang"
    /// attribute and a "note" in the namespace the Root maps to the prefix "x".
    /// </summary>
    public class NavigationTests
    {
        private const string Data =
            "<person lang='en' xmlns:n='urn:x'><name>Ann</name>" +
            "<address><city>Oslo</city></address><address><city>Rome</city></address>" +
            "<n:note>hi</n:note></person>";

        [Fact]
        public void SelectSingleFindsTheFirstEntryOfARepeatedBranch()
        {
            var address = Assert.IsType<BranchItem>(Bind().SelectSingle("/person/address"));

            Assert.Equal(1, address.Index);
            Assert.Equal("Oslo", Value(address));
        }

        [Theory]
        [InlineData("//city", "Oslo")]                 // descendant-or-self, first in document order
        [InlineData("/person/address/city", "Oslo")]   // a step through a repeated branch takes its first entry
        [InlineData("/person/zip|name", "Ann")]        // alternatives: a part that matches nothing adds nothing
        [InlineData("/person/address/*", "Oslo")]      // any child
        [InlineData("/person/./name", "Ann")]          // self
        [InlineData("/person/x:note", "hi")]           // prefix from the Root's UriMappings
        [InlineData("/person/*:note", "hi")]           // local name in any namespace
        [InlineData("/person/x:*", "hi")]              // all in a namespace
        [InlineData("/person/@lang", "en")]            // an attribute by its XPathName
        public void PathFormsSelectTheirItem(string path, string value)
        {
            Assert.Equal(value, Value(Bind().SelectSingle(path)));
        }

        [Theory]
        [InlineData("/person/zip")]
        [InlineData("/address")]    // the first step matches only the Root's own items
        [InlineData("/person/y:*")]
        public void PathMatchingNothingGivesNull(string path)
        {
            Assert.Null(Bind().SelectSingle(path));
        }

        private static string Value(OffspringItem item)
        {
            return item.DataNode.CreateNavigator().Value;
        }

        private static Root Bind()
        {
            var data = new XmlDocument();
            data.LoadXml(Data);
            var root = new Root
            {
                Name = "person",
                DataSource = data,
                Contents = new Template(() => new Control[]
                {
                    new Leaf { Name = "lang", OffspringType = OffspringType.Attribute },
                    new Leaf { Name = "name" },
                    new Branch { Name = "address", MaxOccurs = 3, Contents = new Template(() => new Control[] { new Leaf { Name = "city" } }) },
                    new Leaf { Name = "note", Namespace = "urn:x" },
                }),
            };
            root.UriMappings.Add(new UriMapping("x", "urn:x"));
            root.DataBind();
            return root;
        }

        internal class Template : ITemplate
        {
            private readonly Func<IEnumerable<Control>> create;

            public Template(Func<IEnumerable<Control>> create)
            {
                this.create = create;
            }

            public void InstantiateIn(Control container)
            {
                foreach (Control control in create())
                {
                    container.Controls.Add(control);
                }
            }
        }
    }
}
