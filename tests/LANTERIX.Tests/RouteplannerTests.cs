/*
 * Calls the Webservicesnl SOAP client against a local routeplanner script, which the
 * RouteplannerService fixture starts once for the class. Each test gets a new client that reads
 * its URL from this assembly's config and logs in before any call. Because every test logs in
 * again, the logout in the last test cannot leave later tests without a session. The expected
 * distances are straight lines between the script's coordinates.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Web.Services.Protocols;
using LANTERIX.wsRouteplanner;
using Xunit;

namespace LANTERIX.Tests
{
    public sealed class RouteplannerService : IDisposable
    {
        readonly StandIn server = new StandIn(18080, $"{StandIn.Stubs}/routeplanner/routeplanner.py 18080 lanterix geheim");

        public void Dispose()
        {
            server.Dispose();
        }
    }

    public class RouteplannerTests : IClassFixture<RouteplannerService>
    {
        readonly Webservicesnl service = new Webservicesnl();

        public RouteplannerTests()
        {
            // A program reads this setting from its own config; under the test host Mono's settings
            // provider has no entry assembly to find that config by, so the test reads its own.
            ClientSettingsSection settings = (ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                .GetSection("applicationSettings/LANTERIX.Properties.Settings");
            // The setting's value is stored as XML, so the URL is the inner text of ValueXml.
            service.Url = settings.Settings.Get("LANTERIX_wsRouteplanner_Webservices_nl").Value.ValueXml.InnerText;
            service.login("lanterix", "geheim");
        }

        [Fact]
        public void PostcodeRouteIsComputedFromTheInput()
        {
            // 1012JS (121400, 487400) to 3511AD (136500, 455900): 34932 m straight.
            RoutePart[] parts = service.routePlannerDescription("1012JS", "3511AD", true);
            // The boolean picks the language: true gives the English "Drive" and false gives the
            // Dutch "Rijd".
            Assert.Equal("Drive 34.9 km to 3511AD", parts[1].description);
            Assert.Equal(34932, parts[1].distance);
            Assert.Equal("Rijd 34.9 km naar 3511AD", service.routeDescription("1012JS", "3511AD", false)[1].description);

            RouteInfo info = service.routePlannerInformation("1012JS", "3511AD", "shortest");
            Assert.Equal(34932, info.distance);
            // 1797 s for 34932 m works out to about 70 km/h.
            Assert.Equal(1797, info.time);
        }

        [Fact]
        public void RDAndEURoutes()
        {
            RouteDescriptionCoordinatesRD rd = service.routePlannerRDDescriptionCoordinatesRD(100000, 400000, 103000, 404000, "fastest", false);
            // From (100000, 400000) to (103000, 404000) is 3000 by 4000, which gives 5000 m, and
            // the route coordinates repeat both points.
            Assert.Equal(5000, rd.parts[1].distance);
            Assert.Equal("100000,400000 103000,404000", rd.routecoordinates.coordinates);

            RouteInfo eu = service.routePlannerEUInformation(52.37f, 4.89f, 48.86f, 2.35f, "fastest");
            // The points are latitude and longitude pairs given as floats, and only a range is
            // asserted for the distance.
            Assert.InRange(eu.distance, 425000, 435000);

            using (Image map = Image.FromStream(new MemoryStream(service.routePlannerEUMap(52.37f, 4.89f, 48.86f, 2.35f, "fastest", "en", "png", 320, 200, "default"))))
            {
                // The returned bytes must decode as an image of the requested 320 by 200.
                Assert.Equal(new Size(320, 200), map.Size);
            }
        }

        [Fact]
        public void AsyncCallRaisesItsCompletedEvent()
        {
            RouteInfo result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is attached before the async call starts, so the completion cannot be
            // missed, and WaitOne allows 20 seconds.
            service.routeInformationCompleted += (s, e) => { result = e.Result; done.Set(); };
            service.routeInformationAsync("3011AD", "2511AA", "fastest");
            Assert.True(done.WaitOne(20000));
            // The offsets 11800 and 17400 give sqrt(442000000) ≈ 21023.8, which rounds to 21024.
            Assert.Equal(Math.Round(Math.Sqrt(11800.0 * 11800 + 17400.0 * 17400)), result.distance);
        }

        [Fact]
        public void UnknownPostcodeAndCallAfterLogoutAreFaults()
        {
            // Errors from the script reach the client as SoapException, whose message carries the
            // script's text.
            Assert.Contains("Unknown postcode", Assert.Throws<SoapException>(() => service.routeInformation("0000XX", "3511AD", "fastest")).Message);
            service.logout();
            Assert.Throws<SoapException>(() => service.routeInformation("1012JS", "3511AD", "fastest"));
        }
    }
}
