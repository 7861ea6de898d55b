/*
 * Command-line tool that minifies a folder's JavaScript and, optionally, its CSS, or deletes
 * earlier JavaScript output. Main takes the folder as args[0]. With "delete" as args[1] it only
 * removes the .js file produced from each *.debug.js. Otherwise each *.debug.js file found
 * recursively is compressed with the YUI JavaScript compressor and written beside it without
 * ".debug". With "css" it first bundles every .css file under the folder into compressed*.css
 * files at the root, rewriting relative url() links.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Yahoo.Yui.Compressor;

namespace Minifier
{
    class Program
    {
        /// <summary>
        /// Names the bundle files and, on later runs, marks them so MinifyCss skips them as input.
        /// </summary>
        const string cssPrefixName = "compressed";

        static Regex urlRegex = new Regex("url\\((?<quote>[\"']?)(?<url>[^)\"']+)\\k<quote>\\)");
        /// <summary>
        /// Captures the file name and one optional middle segment before ".css", e.g.
        /// "\site.print.css" gives name "site" and middle "print". A path that fails to match, such
        /// as "\my-site.css", yields empty groups and so lands in the default bundle.
        /// </summary>
        static Regex fileRegex = new Regex(Regex.Escape(Path.DirectorySeparatorChar.ToString()) + "(?<name>\\w+)(\\.(?<middle>\\w+))?\\.css$");

        static void Main(string[] args)
        {
            // "delete" skips minification entirely, while "css" adds CSS bundling before the
            // JavaScript pass still runs.
            if (args.Length == 2 && args[1] == "delete")
            {
                DeleteFiles(args[0]);
            }
            else
            {
                if (args.Length == 2 && args[1] == "css")
                {
                    MinifyCss(args[0]);
                }

                string[] filePaths = GetDebugFilePaths(args[0]);
                for (int i = 0; i < filePaths.Length; i++)
                {
                    string path = filePaths[i];
                    var compressor = new JavaScriptCompressor(
                            File.ReadAllText(path),
                            false,
                            Encoding.UTF8,
                            CultureInfo.CurrentCulture
                    );

                    File.WriteAllText(GetMinifiedFilePath(path), compressor.Compress());
                }
            }
        }

        static void MinifyCss(string path)
        {
            Dictionary<string, StringBuilder> dictionary = new Dictionary<string, StringBuilder>();

            string[] filePaths = Directory.GetFiles(path, "*.css", SearchOption.AllDirectories);
            for (int i = 0; i < filePaths.Length; i++)
            {
                var filePath = filePaths[i];
                var match = fileRegex.Match(filePath);
                
                // Skips compressed.css and compressed.<middle>.css from an earlier run so output
                // is not fed back in as input.
                if (match.Groups["name"].Value == cssPrefixName) continue;

                // Files with no middle segment share the empty key and so go to compressed.css.
                var middle = match.Groups["middle"].Value ?? string.Empty;

                EnsureBundleExists(dictionary, middle);

                // Each file's minified text is appended in the order Directory.GetFiles returns
                // it.
                dictionary[middle].Append(GetMinifiedCss(path, filePath));
            }

            foreach (string key in dictionary.Keys)
            {
                File.WriteAllText(
                    GetMinifiedCssFilePath(path, key),
                    dictionary[key].ToString());
            }
        }

        static void EnsureBundleExists(Dictionary<string, StringBuilder> dictionary, string name)
        {
            if (!dictionary.ContainsKey(name))
            {
                dictionary[name] = new StringBuilder();
            }
        }

        /// <summary>
        /// For the root "C:\css" and key "print" this builds "C:\css\compressed.print.css", and for
        /// an empty key "C:\css\compressed.css".
        /// </summary>
        static string GetMinifiedCssFilePath(string path, string key)
        {
            var builder = new StringBuilder();

            builder.Append(path);

            // Adds a separator only when the root lacks one, so none is doubled.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) builder.Append(Path.DirectorySeparatorChar);
            builder.Append(cssPrefixName);

            if (!string.IsNullOrEmpty(key))
            {
                builder.Append(".");
                builder.Append(key);
            }

            builder.Append(".css");

            return builder.ToString();
        }

        static string GetMinifiedCss(string path, string filePath)
        {
            var withoutName = filePath.Substring(0, filePath.LastIndexOf(Path.DirectorySeparatorChar));
            // A file directly in the root folder gets no prefix; a trailing separator on the root
            // is not counted.
            var root = path.TrimEnd(Path.DirectorySeparatorChar);
            // For root "C:\css" and folder "C:\css\themes\dark" this gives "themes/dark/", using
            // forward slashes as CSS links do.
            var relativeToCssFolder = withoutName.Length > root.Length ? withoutName.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/') + "/" : string.Empty;

            var cssText = File.ReadAllText(filePath);

            var builder = new StringBuilder(cssText);
            foreach (Match match in urlRegex.Matches(cssText))
            {
                // Prefixes each relative link with the file's folder relative to the root, inside
                // its quotes, e.g. "url(img/a.png)" in "themes\dark" becomes
                // "url(themes/dark/img/a.png)" inside the bundle at the root. Site-root, absolute
                // and data links stay as they are.
                var url = match.Groups["url"].Value;
                if (url.StartsWith("/") || url.Contains(":")) continue;
                var quote = match.Groups["quote"].Value;
                var newLink = "url(" + quote + relativeToCssFolder + url + quote + ")";
                // Swaps the exact matched text, quotes included, for the rewritten link.
                builder.Replace(match.Groups[0].Value, newLink);
            }

            // Links are rewritten before compression because the regex runs against the original
            // text.
            return CssCompressor.Compress(builder.ToString());
        }

        static string[] GetDebugFilePaths(string folderPath)
        {
            return Directory.GetFiles(folderPath, "*.debug.js", SearchOption.AllDirectories);
        }

        static void DeleteFiles(string folderPath)
        {
            string[] filePaths = GetDebugFilePaths(folderPath);
            for (int i = 0; i < filePaths.Length; i++)
            {
                var path = filePaths[i];
                try
                {
                    // Any failure is swallowed, so a .js file that is missing or locked does not
                    // stop the remaining deletions.
                    File.Delete(GetMinifiedFilePath(path));
                }
                catch { }
            }
        }

        static string GetMinifiedFilePath(string path)
        {
            // "app.debug.js" becomes "app.js", which is the path Main writes to and DeleteFiles
            // removes.
            return path.Replace(".debug.js", ".js");
        }
    }
}
