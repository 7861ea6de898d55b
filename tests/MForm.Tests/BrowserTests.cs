/*
 * Drives the form in headless Chromium through Selenium to check what the client scripts do:
 * adding, removing and choosing entries, client-side value checks, and that the results survive a
 * postback. Each test opens the page afresh and sets a window flag that a postback clears; a
 * submit refused in the browser leaves the flag set, which is how tests tell a blocked save from a
 * real one. Save waits until the flag is gone and the new document has loaded.
 */
using System.Linq;
using MForm.Tests.Hosting;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace MForm.Tests
{
    /// <summary>
    /// The client scripts in headless Chromium, on Browser.aspx served by the test server.
    /// </summary>
    [Collection("Browser")]
    public class BrowserTests
    {
        private readonly Browser browser;

        public BrowserTests(Browser browser)
        {
            this.browser = browser;
            // xUnit builds a new instance per test, so each test starts from a freshly loaded
            // page.
            browser.Open("Browser.aspx");
            // A postback loads a new page, which has no marker.
            Script("window.notPostedBack = true;");
        }

        private object Script(string script)
        {
            return ((IJavaScriptExecutor)browser.Driver).ExecuteScript(script);
        }

        private IWebElement Find(string selector)
        {
            return browser.Driver.FindElement(By.CssSelector(selector));
        }

        private string[] Cities()
        {
            // Reads the city text boxes in page order, so the array follows the address entries as
            // shown.
            return browser.Driver.FindElements(By.CssSelector("div.MForm-Basis[name$='/city'] input[type=text]")).Select(input => input.GetAttribute("value")).ToArray();
        }

        private void Save()
        {
            Find("#save").Click();
            // Both conditions are needed: a missing flag proves a new page, and readyState
            // complete proves it has finished loading; with no postback in thirty seconds the wait
            // throws and the test fails.
            new WebDriverWait(browser.Driver, System.TimeSpan.FromSeconds(30)).Until(driver => Script("return window.notPostedBack") == null && Script("return document.readyState").Equals("complete"));
        }

        [Fact]
        public void AddedEntryIsCheckedAndComesBackWithItsTypedValue()
        {
            Find("div.MForm-Basis[name$='/address'] > input.Add").Click();
            // Index 2 is the added third address, after the two the page starts with.
            browser.Driver.FindElements(By.CssSelector("div.MForm-Basis[name$='/city'] input[type=text]"))[2].SendKeys("Rome");
            var room = browser.Driver.FindElements(By.CssSelector("div.MForm-Basis[name$='/room'] input[type=text]"))[2];
            room.SendKeys("abc");
            // The copy shows the description of its own addition, once.
            Assert.Single(browser.Driver.FindElements(By.CssSelector("div.MForm-Basis[name$='/address'] > div.MForm-Item:last-of-type span.MForm-Info")));

            Find("#save").Click();

            // The flag still being true shows the submit was stopped in the browser and no
            // postback happened.
            Assert.Equal(true, Script("return window.notPostedBack"));
            Assert.Equal("Room is no number.", Find("#v").Text);
            room.Clear();
            room.SendKeys("12");
            // Once the room holds a number, the save goes through and the three cities come back
            // in order.
            Save();

            Assert.Equal(new[] { "London", "Paris", "Rome" }, Cities());
        }

        [Fact]
        public void RemovedEntryStaysAwayAfterPostback()
        {
            // Removes the first address, London, so only Paris is left before and after the
            // postback.
            browser.Driver.FindElements(By.CssSelector("div.MForm-Basis[name$='/address'] input.Remove"))[0].Click();
            Assert.Equal(new[] { "Paris" }, Cities());

            Save();

            Assert.Equal(new[] { "Paris" }, Cities());
        }

        [Fact]
        public void ChosenOptionIsShownAndKeptAfterPostback()
        {
            // Choosing phone hides the email option on the client, before any postback.
            Find("select.MForm-Ch option[value=phone]").Click();
            Assert.False(Find("div.MForm-Basis[name$='/email']").Displayed);
            Find("div.MForm-Basis[name$='/phone'] input[type=text]").SendKeys("555 1234");

            Save();

            Assert.Equal("phone", Find("select.MForm-Ch").GetAttribute("value"));
            Assert.False(Find("div.MForm-Basis[name$='/email']").Displayed);
            Assert.Equal("555 1234", Find("div.MForm-Basis[name$='/phone'] input[type=text]").GetAttribute("value"));
        }

        [Fact]
        public void AdditionsCommentBecomesItsClientObject()
        {
            var item = "$('div.MForm-Basis[name$=\"/name\"] > div.MForm-Item')";

            // The item's jQuery data holds the client objects built for its additions; the first
            // must be a DescriptionInfo.
            Assert.Equal(true, Script("return " + item + ".data('additions')[0] instanceof JALRERIX.DescriptionInfo;"));
            Assert.Equal("First and last name", Find("div.MForm-Basis[name$='/name'] span.MForm-Info").Text);
        }

        [Fact]
        public void WrongDateIsRefusedByTheClientCheck()
        {
            var born = Find("div.MForm-Basis[name$='/born'] input[type=text]");
            born.Clear();
            // The 31st of February does not exist, so the client date check refuses it; 29.02.1816
            // passes because 1816 is a leap year.
            born.SendKeys("31.02.1815");

            Find("#save").Click();

            Assert.Equal(true, Script("return window.notPostedBack"));
            Assert.Equal("Born is no date.", Find("#v").Text);

            born.Clear();
            born.SendKeys("29.02.1816");
            Save();
            Assert.Equal("29.02.1816", Find("div.MForm-Basis[name$='/born'] input[type=text]").GetAttribute("value"));
        }
    }
}
