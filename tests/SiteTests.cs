/*
 * Checks that the in-memory API answers the Values routes with JSON, even when the request asks
 * for HTML.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Not in the "db" collection, because it needs no database.
    /// </summary>
    public class SiteTests
    {
        [Fact]
        public void ValuesControllerAnswersOnTheApiRoute()
        {
            var api = StandIn.Api();
            Assert.Equal("[\"value1\",\"value2\"]", api.GetStringAsync("http://localhost/api/Values/Get").Result);
            Assert.Equal("\"value\"", api.GetStringAsync("http://localhost/api/Values/Get/5").Result);
        }

        [Fact]
        public void BrowserAskingForHtmlGetsJson()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/Values/Get");
            // Asking only for text/html still returns the same JSON array.
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("text/html"));
            var reply = StandIn.Api().SendAsync(request).Result;
            Assert.Equal("[\"value1\",\"value2\"]", reply.Content.ReadAsStringAsync().Result);
        }
    }
}
