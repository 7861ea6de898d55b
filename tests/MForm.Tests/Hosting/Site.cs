/*
 * Builds a throwaway ASP.NET site for tests and drives its forms. The constructor copies the Pages
 * folder from the test output into a new temp folder, copies every DLL from the output into its
 * bin, and creates a PageHost in a new application domain rooted there. Get renders a page through
 * that host and wraps the HTML in a Form. Form reads the fields with regular expressions, and Post
 * sends them back to the same page through the host, giving a new Form. As a collection fixture,
 * one Site serves every test in the "Site" collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace MForm.Tests.Hosting
{
    /// <summary>
    /// The test pages (Pages/) as a site in a new folder, with the built assemblies in its bin/.
    /// </summary>
    public class Site : IDisposable
    {
        public Site()
        {
            var output = AppDomain.CurrentDomain.BaseDirectory;
            // The GUID name keeps each Site's folder apart, including the one Browser makes.
            Folder = Path.Combine(Path.GetTempPath(), "mform-tests-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(output, "Pages"), Folder);
            Directory.CreateDirectory(Path.Combine(Folder, "bin"));
            foreach (var file in Directory.GetFiles(output, "*.dll"))
            {
                File.Copy(file, Path.Combine(Folder, "bin", Path.GetFileName(file)));
            }
            // CreateApplicationHost loads PageHost from the new site's bin, so the assemblies have
            // to be copied there before this call.
            Host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", Folder);
        }

        public string Folder { get; private set; }

        public PageHost Host { get; private set; }

        public Form Get(string page)
        {
            return new Form(this, page, Host.Process(page, null));
        }

        public void Dispose()
        {
            // An IOException, such as a file still held open, is ignored so that disposal does not
            // fail the run; the folder is then left behind.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Recursively copies files first and then subfolders. File.Copy would throw on an existing
        /// target, which a fresh folder does not have.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>
    /// A rendered page and the values its form would post back, as a browser would send them.
    /// </summary>
    public class Form
    {
        /// <summary>
        /// Group 2 holds the attribute text of an input or textarea; groups 3 and 4 hold a select's
        /// attributes and inner HTML. Singleline lets .*? cross line breaks, and the lazy match
        /// stops at the first &lt;/select&gt;.
        /// </summary>
        private static readonly Regex Field = new Regex("<(input|textarea)\\b([^>]*)>|<select\\b([^>]*)>(.*?)</select>", RegexOptions.Singleline);
        /// <summary>
        /// Reads only double-quoted name="value" pairs; single-quoted or unquoted attributes are
        /// not matched.
        /// </summary>
        private static readonly Regex Attribute = new Regex("(\\w+)=\"([^\"]*)\"");

        private readonly Site site;
        private readonly string page;

        public Form(Site site, string page, string html)
        {
            this.site = site;
            this.page = page;
            Html = html;
        }

        public string Html { get; private set; }

        /// <summary>
        /// Gets the names and values of the fields a browser would post: inputs (not buttons),
        /// text areas and the selected option of each select.
        /// </summary>
        public List<KeyValuePair<string, string>> Fields
        {
            get
            {
                var fields = new List<KeyValuePair<string, string>>();
                foreach (Match match in Field.Matches(Html))
                {
                    // An input or textarea match fills group 2; a select match leaves it unmatched
                    // and fills group 3.
                    var attributes = Attributes(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value);
                    string name;
                    if (!attributes.TryGetValue("name", out name)) continue;
                    // An element with no type attribute counts as a text field, as in HTML.
                    string type = attributes.ContainsKey("type") ? attributes["type"] : "text";
                    if (type == "submit" || type == "button") continue;
                    string value;
                    if (match.Groups[4].Success)
                    {
                        // Takes the first option marked selected="selected"; if no option is
                        // marked, the posted value is empty.
                        var selected = Regex.Match(match.Groups[4].Value, "<option\\b[^>]*selected=\"selected\"[^>]*>");
                        value = selected.Success ? Attributes(selected.Value)["value"] : string.Empty;
                    }
                    else
                    {
                        value = attributes.ContainsKey("value") ? attributes["value"] : string.Empty;
                    }
                    fields.Add(new KeyValuePair<string, string>(name, value));
                }
                return fields;
            }
        }

        /// <summary>
        /// Gets the names of the text inputs, in page order.
        /// </summary>
        public string[] TextInputs
        {
            get
            {
                // Reads only group 2, so a select contributes no attributes and drops out. An
                // input counts only with an explicit type="text".
                return Field.Matches(Html).Cast<Match>().Select(match => Attributes(match.Groups[2].Value))
                    .Where(attributes => attributes.ContainsKey("type") && attributes["type"] == "text")
                    .Select(attributes => attributes["name"]).ToArray();
            }
        }

        /// <summary>
        /// Posts the form back with the given values in place of the rendered ones, and the added
        /// fields (a submit button's name, or fields the browser made).
        /// </summary>
        public Form Post(IDictionary<string, string> values = null, IDictionary<string, string> added = null)
        {
            // Keeps the rendered order. A value in values replaces a field by name, and the same
            // replacement applies to every field with that name.
            var fields = Fields.Select(field => values != null && values.ContainsKey(field.Key)
                ? new KeyValuePair<string, string>(field.Key, values[field.Key]) : field).ToList();
            if (added != null) fields.AddRange(added);
            // Joins the pairs as application/x-www-form-urlencoded, the Content-Type PageHost
            // declares for a body.
            var body = string.Join("&", fields.Select(field => HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value)));
            // Posts to the same page string, so a query string carries over to the post.
            return new Form(site, page, site.Host.Process(page, body));
        }

        public string Value(string name)
        {
            // Returns the first field with that name; First throws InvalidOperationException when
            // there is none.
            return Fields.First(field => field.Key == name).Value;
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            var attributes = new Dictionary<string, string>();
            foreach (Match match in Attribute.Matches(text))
            {
                // The first occurrence of a repeated attribute wins. Values are HTML-decoded, so
                // "&amp;" comes back as "&".
                if (!attributes.ContainsKey(match.Groups[1].Value))
                    attributes[match.Groups[1].Value] = HttpUtility.HtmlDecode(match.Groups[2].Value);
            }
            return attributes;
        }
    }
}
