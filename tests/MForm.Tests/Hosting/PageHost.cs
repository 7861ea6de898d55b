/*
 * Renders a test page inside the ASP.NET application domain, with no web server. Process builds a
 * worker request for a page and an optional url-encoded form body, runs it through HttpRuntime,
 * and returns what the page wrote. A null body makes a GET; a non-null body makes a POST whose
 * body is handed over as fully preloaded.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace MForm.Tests.Hosting
{
    /// <summary>
    /// Runs inside the ASP.NET application domain of a test site and renders its pages in-process.
    /// </summary>
    public class PageHost : MarshalByRefObject
    {
        public string Process(string page, string formBody)
        {
            var writer = new StringWriter();
            HttpRuntime.ProcessRequest(new Request(page, writer, formBody == null ? null : Encoding.UTF8.GetBytes(formBody)));
            return writer.ToString();
        }

        /// <summary>
        /// A null lease keeps this remoting object alive for the life of the domain, so a caller's
        /// proxy does not expire between tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private class Request : SimpleWorkerRequest
        {
            private readonly byte[] body;

            public Request(string page, TextWriter writer, byte[] body)
                : base(page.Split('?')[0], page.Contains("?") ? page.Substring(page.IndexOf('?') + 1) : string.Empty, writer)
            {
                this.body = body;
            }

            public override string GetHttpVerbName()
            {
                return body == null ? "GET" : "POST";
            }

            public override string GetKnownRequestHeader(int index)
            {
                // Supplies just the two headers ASP.NET needs to parse a url-encoded form post;
                // every other header comes from the base class.
                if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return body;
            }

            public override int GetPreloadedEntityBodyLength()
            {
                return body == null ? 0 : body.Length;
            }

            public override int GetTotalEntityBodyLength()
            {
                return GetPreloadedEntityBodyLength();
            }

            public override bool IsEntireEntityBodyIsPreloaded()
            {
                return true;
            }
        }
    }
}
