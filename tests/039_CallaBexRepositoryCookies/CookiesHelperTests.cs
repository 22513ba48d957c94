using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CallaBex.Repository.Cookies.Entities;
using CallaBex.Repository.Cookies.Helpers;
using Xunit;

namespace Tests.CallaBexRepositoryCookies
{
    public class CookiesHelperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t039_" + Guid.NewGuid().ToString("N"));

        public CookiesHelperTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        // One record of a browser cookie file: name, value, domain/path, then lines up to "*".
        private string CookieFile(string name, params string[] lines)
        {
            string file = Path.Combine(_folder, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void DeletesOnlyTheCookieFilesThatHoldACookieOfARegisteredContainer()
        {
            string login = CookieFile("login.txt", "SESSION", "abc123", "login.example.com/", "9729", "1", "2", "3", "4", "*");
            string other = CookieFile("other.txt", "SESSION", "zzz", "login.example.com/", "9729", "1", "2", "3", "4", "*");

            var uri = new Uri("https://login.example.com/");
            var container = new CookieContainer();
            container.Add(uri, new Cookie("SESSION", "abc123"));
            var helper = new CookiesHelper();
            helper.AddContainer(uri, container);

            helper.DeleteCookieFilesFromContainers(new List<string> { login, other });

            Assert.False(File.Exists(login));
            Assert.True(File.Exists(other));
            Assert.Equal(login, helper.CookieContainers[0].Files["SESSION"]);
        }

        [Fact]
        public void ParserTakesTheRecordLengthFromTheFirstStarLine()
        {
            string file = CookieFile("short.txt", "A", "1", "a.example.com/", "*", "B", "2", "b.example.com/", "*");

            List<Cookie> cookies = new CookieParser(file).Cookies;

            Assert.Equal(2, cookies.Count);
            Assert.Equal("B", cookies[1].Name);
            Assert.Equal("2", cookies[1].Value);
        }

        [Theory]
        [InlineData("example.com", ".example.com/", true)]
        [InlineData("", "other.org", true)]
        [InlineData("example.com", "other.org", false)]
        public void CookiesMatchOnNameValueAndContainedDomain(string domain1, string domain2, bool match)
        {
            var cookie1 = new Cookie("Id", "VALUE") { Domain = domain1 };
            var cookie2 = new Cookie("id", "value") { Domain = domain2 };

            Assert.Equal(match, CookieComparer.CompareCookie(cookie1, cookie2));
        }
    }
}
