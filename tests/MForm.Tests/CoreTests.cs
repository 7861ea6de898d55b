/*
 * Requests the test site's pages in-process and checks the rendered HTML and what comes back after
 * a postback: edit and view modes, repeated entries, choices, value handler templates and the
 * events a modifier receives. Values lists the text inputs in page order, and Entries reads the
 * hidden field after a basis' element, which holds its entry numbers as a comma list such as
 * "1,2". Posting changed values in these fields imitates what the browser's scripts send, so the
 * server's rebuilding of entries is tested without a browser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MForm.Tests.Hosting;
using Xunit;

namespace MForm.Tests
{
    /// <summary>
    /// A Root laid out in markup, rendered and posted back in-process.
    /// </summary>
    [Collection("Site")]
    public class CoreTests
    {
        private readonly Site site;

        public CoreTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Gets the name and value of the hidden field listing the entries of a basis.
        /// </summary>
        private static KeyValuePair<string, string> Entries(Form form, string basis)
        {
            // The hidden input must be the next tag after the element named like the basis, with
            // only whitespace between; group 1 is its field name, group 2 its value, e.g. "1,2"
            // for form1_i1/address.
            var match = Regex.Match(form.Html, "name=\"" + Regex.Escape(basis) + "\"[^>]*>\\s*<input type=\"hidden\" name=\"([^\"]+)\" value=\"([^\"]*)\"");
            Assert.True(match.Success, "no entry list for " + basis);
            return new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value);
        }

        private static string[] Values(Form form)
        {
            // Values keep document order, so the expected arrays follow the form's layout.
            return form.TextInputs.Select(form.Value).ToArray();
        }

        [Fact]
        public void EditModeShowsEachDataNodeInAnInput()
        {
            var form = site.Get("Edit.aspx");

            // The attribute, the date in the Root's format, two addresses, both options.
            Assert.Equal(new[] { "7", "Ada", "10.12.1815", "London", "Paris", "ada@example.org", "" }, Values(form));
            // Two address entries, numbered 1 and 2.
            Assert.Equal("1,2", Entries(form, "form1_i1/address").Value);
            // Edit mode renders an Add button whose click calls the client MBasis.add.
            Assert.Contains("value=\"Add address\" onclick=\"MBasis.add(", form.Html);
            // Two Remove buttons, matching the two address entries.
            Assert.Equal(2, Regex.Matches(form.Html, "value=\"Remove\"").Count);
        }

        [Fact]
        public void PostbackKeepsTypedValuesAndEntries()
        {
            var form = site.Get("Edit.aspx");
            var inputs = form.TextInputs;

            // inputs[1] is the name and inputs[4] the second city, as the expected values of the
            // edit test show.
            var posted = form.Post(new Dictionary<string, string> { { inputs[1], "Ada King" }, { inputs[4], "Rome" } });

            Assert.Equal(new[] { "7", "Ada King", "10.12.1815", "London", "Rome", "ada@example.org", "" }, Values(posted));
            Assert.Equal("1,2", Entries(posted, "form1_i1/address").Value);
        }

        [Fact]
        public void PostbackRecreatesTheEntriesTheBrowserPosted()
        {
            var form = site.Get("Edit.aspx");
            var entries = Entries(form, "form1_i1/address");
            // The browser took entry 2 away and added entry 3, with the fields of entry 1 renamed.
            var added = form.Fields.Where(field => field.Key.StartsWith("form1$i1$ctl05$i1$"))
                .ToDictionary(field => field.Key.Replace("ctl05$i1$", "ctl05$i3$"), field => field.Key.EndsWith("$Items") ? field.Value : "Rome");

            // Of the copied fields, only those ending in $Items keep their value; the others, the
            // copy's text inputs, are posted as "Rome".
            var posted = form.Post(new Dictionary<string, string> { { entries.Key, "1,3" } }, added);

            Assert.Equal("1,3", Entries(posted, "form1_i1/address").Value);
            Assert.Equal(new[] { "7", "Ada", "10.12.1815", "London", "Rome", "ada@example.org", "" }, Values(posted));
            // Rendered ids follow the entry numbers, so i3 present and i2 absent show the entries
            // were rebuilt from the posted list.
            Assert.Contains("id=\"form1_i1_ctl05_i3\"", posted.Html);
            Assert.DoesNotContain("id=\"form1_i1_ctl05_i2\"", posted.Html);
        }

        [Fact]
        public void PostedEntryTheBrowserNeverHadGetsItsMinimumEntries()
        {
            var form = site.Get("Edit.aspx");

            // Entry 3 is listed but no fields for it are posted, so the server builds it without
            // data.
            var posted = form.Post(new Dictionary<string, string> { { Entries(form, "form1_i1/address").Key, "1,2,3" } });

            // The new entry adds one empty city between Paris and the email.
            Assert.Equal(new[] { "7", "Ada", "10.12.1815", "London", "Paris", "", "ada@example.org", "" }, Values(posted));
            // Inside the new entry, the city basis starts with a single entry, "1".
            Assert.Equal("1", Entries(posted, "form1_i1_ctl05_i3/city").Value);
        }

        [Fact]
        public void ViewModeShowsTextOnly()
        {
            var form = site.Get("Edit.aspx?mode=View");

            Assert.Empty(form.TextInputs);
            Assert.DoesNotContain("<select", form.Html);
            Assert.DoesNotContain("class=\"Add\"", form.Html);
            Assert.DoesNotContain("class=\"Remove\"", form.Html);
            Assert.Contains("<span class=\"MForm-Value Text\">Paris</span>", form.Html);
            // Only the chosen option is shown.
            Assert.Contains("ada@example.org", form.Html);
            // No /phone markup at all: in view mode the unchosen option is left out, while edit
            // mode renders it hidden.
            Assert.DoesNotContain("/phone", form.Html);
        }

        [Fact]
        public void PlainObjectIsShownThroughItsXml()
        {
            var form = site.Get("Object.aspx");

            Assert.Equal(new[] { "Grace", "Arlington", "" }, Values(form));
        }

        [Fact]
        public void FewerNodesThanMinOccursArePaddedWithEmptyEntries()
        {
            var form = site.Get("Object.aspx");

            // Entry 2 has no node in the data; it is added to reach the minimum count.
            Assert.Equal("1,2", Entries(form, "form1_i1/address").Value);
        }

        [Fact]
        public void ChoiceShowsTheOptionInTheDataAndKeepsAPostedChoice()
        {
            var form = site.Get("Edit.aspx");
            var choice = form.Fields.Single(field => field.Key.EndsWith("$Choice"));
            Assert.Equal("email", choice.Value);
            // In edit mode the unchosen option is rendered but hidden with display:none.
            Assert.Contains("/phone\" style=\"display:none;\"", form.Html);

            // Posting phone in the choice field swaps which option is hidden.
            var posted = form.Post(new Dictionary<string, string> { { choice.Key, "phone" } });

            Assert.Equal("phone", posted.Value(choice.Key));
            Assert.Contains("/email\" style=\"display:none;\"", posted.Html);
            Assert.DoesNotContain("/phone\" style=", posted.Html);
        }

        [Fact]
        public void ValueHandlerTemplateShowsTheDataAndReadsAPostedChoice()
        {
            var form = site.Get("Team.aspx");
            var list = form.Fields.Single(field => field.Key.EndsWith("$ListBox"));
            // The list box starts on the value in the data, green.
            Assert.Equal("green", list.Value);

            var posted = form.Post(new Dictionary<string, string> { { list.Key, "blue" } });

            Assert.Equal("blue", posted.Value(list.Key));
            // The i element with id result shows the value the page read after the postback.
            Assert.Contains("<i id=\"result\">blue</i>", posted.Html);
        }

        [Fact]
        public void MonthDayIsReadFromItsXmlForm()
        {
            var form = site.Get("Team.aspx");

            // Shown as day.month, the same order as the dates of Edit.aspx.
            Assert.Equal(new[] { "10.12" }, Values(form));
        }

        [Fact]
        public void TitleWithoutAnOwnerShowsItsOwnText()
        {
            Assert.Contains("<div class=\"MForm-Content\">Team", site.Get("Team.aspx").Html);
        }

        [Fact]
        public void ModifierGetsTheEventsOfItsBasisAndItsItems()
        {
            var form = site.Get("Object.aspx");

            var events = Regex.Match(form.Html, "<i class=\"events\">([^<]*)</i>").Groups[1].Value.Split(',');
            // The events are sorted before comparing, so only which events arrive is checked, not
            // their order: basis and item each get init, load and prerender.
            Assert.Equal(new[] { "basis-init", "basis-load", "basis-prerender", "item-init", "item-load", "item-prerender" }, events.OrderBy(e => e));
        }
    }
}
