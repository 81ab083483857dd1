/*
 * Stand-in for WebDriver.Support's ExpectedConditions (see the project file): the conditions 009 waits for.
 */
namespace OpenQA.Selenium.Support.UI
{
    using System;

    public static class ExpectedConditions
    {
        /// <summary>
        /// The first element found by the locator, or null (so the wait goes on) while there is none.
        /// </summary>
        public static Func<IWebDriver, IWebElement> ElementExists(By locator)
        {
            return driver =>
            {
                var found = driver.FindElements(locator);
                return found.Count > 0 ? found[0] : null;
            };
        }
    }
}
