/*
 * Tests a command-line minifier against a temporary folder that each test creates and deletes
 * afterwards. One case minifies each *.debug.js next to itself. Others use the "css" argument to
 * bundle stylesheets by middle name into compressed*.css, with url() links rebased to the root.
 * Further cases cover a root given with a trailing separator, a rerun that must not pull in the
 * earlier bundle, and "delete" removing only the minified scripts.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Minifier.Tests
{
    // Runs the Minifier's Main (internal class, private method) on a folder each test makes.
    public class MinifierTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID-named folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "minifier-" + Guid.NewGuid().ToString("N"));

        public MinifierTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private static void RunMain(params string[] args)
        {
            // GetType with true throws if the type is missing. Any exception thrown by Main
            // reaches the test wrapped in TargetInvocationException.
            var main = Assembly.Load("Minifier").GetType("Minifier.Program", true)
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // Wrapping args in an object array makes Invoke pass it as Main's single string[]
            // parameter rather than spreading it over several.
            main.Invoke(null, new object[] { args });
        }

        private string Write(string relativePath, string text)
        {
            var path = Path.Combine(root, relativePath);
            // Creates parent folders such as scripts/ before writing the file.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private string Read(string relativePath)
        {
            return File.ReadAllText(Path.Combine(root, relativePath));
        }

        [Fact]
        public void MinifiesEachDebugScriptNextToIt()
        {
            // Input with a comment, indentation and spaced assignments; the asserts expect the
            // comment and indentation to be dropped and "window.add = add" to become
            // "window.add=add".
            Write("scripts/a.debug.js", "// a comment\nfunction add(first, second) {\n    return first + second;\n}\nwindow.add = add;\n");

            RunMain(root);

            var minified = Read("scripts/a.js");
            Assert.DoesNotContain("comment", minified);
            Assert.DoesNotContain("\n    ", minified);
            Assert.Contains("window.add=add", minified);
        }

        [Fact]
        public void CssBundlesByMiddleNameAndRewritesLinksRelativeToTheRoot()
        {
            // Covers plain, quoted, root-relative, absolute and two-per-line links in a nested
            // stylesheet. Relative links should be prefixed by the file's folder, so img/logo.png
            // in themes/dark becomes themes/dark/img/logo.png.
            Write("themes/dark/site.css", ".logo { background: url(img/logo.png); }\n"
                + ".q { background: url('img/q.png') } .s { background: url(/s.png) } .h { background: url(http://example.org/h.png) }\n"
                + ".two { background: url(img/one.png) no-repeat; border-image: url(img/two.png) 30; }");
            Write("top.css", ".top { background: url(img/top.png); }");
            // The middle name "print" sends this file to compressed.print.css instead of
            // compressed.css.
            Write("themes/x.print.css", ".page { color: black; }");
            // A debug script, used to show that the css run also minifies scripts.
            Write("a.debug.js", "var one = 1;");

            RunMain(root, "css");

            var bundle = Read("compressed.css");
            Assert.Contains("url(themes/dark/img/logo.png)", bundle);
            // Quoted links keep their quotes; site-root and absolute links stay; each link on a
            // line is rewritten; a stylesheet in the root folder keeps its links.
            Assert.Contains("url('themes/dark/img/q.png')", bundle);
            Assert.Contains("url(/s.png)", bundle);
            Assert.Contains("url(http://example.org/h.png)", bundle);
            Assert.Contains("url(themes/dark/img/one.png) no-repeat", bundle);
            Assert.Contains("url(themes/dark/img/two.png) 30", bundle);
            Assert.Contains("url(img/top.png)", bundle);
            Assert.DoesNotContain(".page", bundle);
            Assert.Contains(".page{", Read("compressed.print.css"));
            // The css job runs in addition to the script job.
            Assert.True(File.Exists(Path.Combine(root, "a.js")));
        }

        [Fact]
        public void CssRootGivenWithATrailingSeparatorKeepsTheLinksWhole()
        {
            Write("themes/site.css", ".logo { background: url(img/logo.png); }");

            // The expected link is the same as without the separator: themes/img/logo.png.
            RunMain(root + Path.DirectorySeparatorChar, "css");

            Assert.Contains("url(themes/img/logo.png)", Read("compressed.css"));
        }

        [Fact]
        public void CssRunAgainDoesNotMergeTheEarlierBundle()
        {
            Write("themes/site.css", ".a { color: red; }");
            // The first run writes compressed.css into the root, where a second run could read it
            // as input; an identical result shows that it does not.
            RunMain(root, "css");
            var first = Read("compressed.css");

            RunMain(root, "css");

            Assert.Equal(first, Read("compressed.css"));
        }

        [Fact]
        public void DeleteRemovesTheMinifiedScriptsOnly()
        {
            Write("a.debug.js", "var one = 1;");
            Write("sub/b.debug.js", "var two = 2;");
            // Produces both a.js and sub/b.js, showing that subfolders are searched.
            RunMain(root);
            Assert.True(File.Exists(Path.Combine(root, "sub", "b.js")));

            // The asserts expect every generated .js in the tree to go and every .debug.js source
            // to stay.
            RunMain(root, "delete");

            Assert.False(File.Exists(Path.Combine(root, "a.js")));
            Assert.False(File.Exists(Path.Combine(root, "sub", "b.js")));
            Assert.True(File.Exists(Path.Combine(root, "a.debug.js")));
            Assert.True(File.Exists(Path.Combine(root, "sub", "b.debug.js")));
        }
    }
}
