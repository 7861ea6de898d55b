using System.Collections.Generic;
using System.Text.RegularExpressions;
using MForm.Tests.Hosting;
using Xunit;

namespace MForm.Tests
{
    /// <summary>
    /// A RootValidator over a Root whose name leaf and nested city leaf must not be empty.
    /// </summary>
    [Collection("Site")]
    public class ValidationTests
    {
        private static readonly Dictionary<string, string> Save = new Dictionary<string, string> { { "save", "Save" } };
        private readonly Site site;

        public ValidationTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Gets Page.IsValid and the validator's ErrorMessage after the posted values.
        /// </summary>
        private string Validate(int[] emptied)
        {
            var form = site.Get("Validation.aspx");
            var values = new Dictionary<string, string>();
            foreach (var index in emptied) values[form.TextInputs[index]] = string.Empty;
            var posted = form.Post(values, Save);
            return Regex.Match(posted.Html, "<i id=\"result\">([^<]*)</i>").Groups[1].Value;
        }

        [Fact]
        public void FailingConstraintsOfAnItemAndItsChildItemsMakeThePageInvalid()
        {
            // The name, and the city of the second address.
            Assert.Equal("False|Name missing.City missing.", Validate(new[] { 0, 2 }));
        }

        [Fact]
        public void HoldingConstraintsLeaveThePageValid()
        {
            Assert.Equal("True|", Validate(new int[0]));
        }

        [Fact]
        public void PageWithoutScriptManagerThrows()
        {
            var form = site.Get("NoScriptManager.aspx");

            Assert.Contains("InvalidOperationException", form.Html);
            Assert.Contains("The RootValidator control cannot work without the ASP.NET ScriptManager", form.Html);
        }
    }
}
