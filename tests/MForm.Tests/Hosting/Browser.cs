/*
 * Brings up a local web stack for browser tests. It picks two free loopback ports and writes an
 * nginx config that forwards every request to a Mono FastCGI server on the second port. It then
 * starts both processes, polls Browser.aspx until it answers, and launches headless Chromium
 * through ChromeDriver. Tests use BaseUrl and Driver, and Open appends a page to BaseUrl. As an
 * xUnit collection fixture, one instance serves every test in the "Browser" collection. Dispose
 * quits the driver, kills nginx and then the FastCGI server, and deletes the site folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace MForm.Tests.Hosting
{
    /// <summary>
    /// The test pages served on 127.0.0.1 by mono-fastcgi-server4 behind nginx, and a headless
    /// Chromium to open them.
    /// </summary>
    public class Browser : IDisposable
    {
        /// <summary>
        /// Its Folder is both nginx's document root and the FastCGI application path, and it is
        /// deleted last in Dispose.
        /// </summary>
        private readonly Site site = new Site();
        private readonly Process fastCgi;
        private readonly Process nginx;

        public Browser()
        {
            // Two separate ports: port is where nginx listens, and fastCgiPort links nginx to the
            // FastCGI server.
            int port = FreePort(), fastCgiPort = FreePort();
            var run = Path.Combine(site.Folder, "run");
            Directory.CreateDirectory(run);
            var config = Path.Combine(run, "nginx.conf");
            // "daemon off" keeps nginx in the foreground, so the started Process is the server
            // itself and Kill stops it. The pid file, logs and temp paths all go under run, inside
            // the site folder. SCRIPT_FILENAME maps the request path onto the site folder, and
            // PATH_INFO is sent empty.
            File.WriteAllText(config, string.Join("\n",
                "daemon off;", "pid " + run + "/nginx.pid;", "error_log " + run + "/error.log;", "events {}",
                "http {", "  access_log off;", "  client_body_temp_path " + run + ";", "  fastcgi_temp_path " + run + ";",
                "  server {", "    listen 127.0.0.1:" + port + ";", "    root " + site.Folder + ";",
                "    location / {", "      include /etc/nginx/fastcgi_params;",
                "      fastcgi_param SCRIPT_FILENAME $document_root$fastcgi_script_name;", "      fastcgi_param PATH_INFO \"\";",
                "      fastcgi_pass 127.0.0.1:" + fastCgiPort + ";", "    }", "  }", "}"));
            fastCgi = Start("fastcgi-mono-server4", "/applications=/:" + site.Folder + " /socket=tcp:127.0.0.1:" + fastCgiPort);
            // -e sets the error log before the config is read, so startup errors also land in run.
            nginx = Start("/usr/sbin/nginx", "-e " + run + "/error.log -c " + config);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // Blocks until the stack answers, so neither the driver nor any test reaches a server
            // that is still starting.
            WaitUntilServed(BaseUrl + "Browser.aspx");

            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            // The user-data-dir under run keeps the browser profile inside the temporary site
            // folder.
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--no-first-run", "--disable-background-networking",
                "--disable-component-update", "--disable-sync", "--user-data-dir=" + Path.Combine(run, "chromium"));
            Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
        }

        public string BaseUrl { get; private set; }

        public ChromeDriver Driver { get; private set; }

        public void Open(string page)
        {
            Driver.Navigate().GoToUrl(BaseUrl + page);
        }

        public void Dispose()
        {
            if (Driver != null) Driver.Quit();
            foreach (var process in new[] { nginx, fastCgi })
            {
                // Kill throws InvalidOperationException for a process that has already exited;
                // ignoring it lets the other process and the folder still be cleaned up.
                // WaitForExit gives each process up to 5 seconds to end before the folder is
                // deleted.
                try { process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            }
            site.Dispose();
        }

        private static Process Start(string file, string arguments)
        {
            // UseShellExecute must be false for the output redirection, which keeps the servers'
            // output out of the test console.
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        private static int FreePort()
        {
            // Port 0 asks the OS for any free port; LocalEndpoint, read after Start, holds the
            // number it chose.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitUntilServed(string url)
        {
            // Polls every 500 ms. GetResponse throws WebException for refused connections and
            // error statuses, and that is retried only before the 90-second deadline. After the
            // deadline the exception escapes and the constructor fails.
            for (var deadline = DateTime.Now.AddSeconds(90); ; Thread.Sleep(500))
            {
                try
                {
                    using (var response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
                        if (response.StatusCode == HttpStatusCode.OK) return;
                }
                catch (WebException) when (DateTime.Now < deadline) { }
            }
        }
    }

    [CollectionDefinition("Browser")]
    public class BrowserCollection : ICollectionFixture<Browser>
    {
    }
}
