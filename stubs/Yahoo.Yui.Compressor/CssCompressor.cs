// Stand-in for Yahoo.Yui.Compressor.CssCompressor (the YUI Compressor .NET library is not served
// by any registry): only what the Minifier calls, minifying through NUglify.
using System;
using NUglify;

namespace Yahoo.Yui.Compressor
{
    public static class CssCompressor
    {
        public static string Compress(string css)
        {
            var result = Uglify.Css(css);
            if (result.HasErrors)
            {
                throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors));
            }
            return result.Code;
        }
    }
}
