// Stand-in for Yahoo.Yui.Compressor.JavaScriptCompressor (the YUI Compressor .NET library is not
// served by any registry): only what the Minifier calls, minifying through NUglify.
using System;
using System.Globalization;
using System.Text;
using NUglify;

namespace Yahoo.Yui.Compressor
{
    public class JavaScriptCompressor
    {
        private readonly string javaScript;

        public JavaScriptCompressor(string javaScript, bool isVerboseLogging, Encoding encoding, CultureInfo threadCulture)
        {
            this.javaScript = javaScript;
        }

        public string Compress()
        {
            var result = Uglify.Js(javaScript);
            if (result.HasErrors)
            {
                throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors));
            }
            return result.Code;
        }
    }
}
