/*
 * Sends SMS messages through MollieSMS to a local gateway script, which each test starts and
 * reaches as an HTTP proxy. The constructor points http_proxy at the gateway and rebuilds
 * WebRequest's default proxy. Dispose restores the saved proxy, clears the variable and stops the
 * script, so the next test can use the same port.
 */
using System;
using System.Net;
using LANTERIX.Mail;
using Xunit;

namespace LANTERIX.Tests
{
    public class MollieSMSTests : IDisposable
    {
        /// <summary>
        /// This is a field initializer, so each test starts its own gateway. Dispose must stop it
        /// before the next test claims port 18081, because StandIn refuses a port that already
        /// answers.
        /// </summary>
        readonly StandIn gateway = new StandIn(18081, $"{StandIn.Stubs}/mollie/mollie_gateway.py 18081 lanterix geheim");
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public MollieSMSTests()
        {
            // Mono makes its default proxy from http_proxy once; the other tests have made it already.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18081");
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            Environment.SetEnvironmentVariable("http_proxy", null);
            gateway.Dispose();
        }

        static MollieSMS Sms(string password)
        {
            // Recipients are separated by a pipe, and the two numbers here give the SuccessCount
            // of 2 in the first test.
            return new MollieSMS { Username = "lanterix", Password = password, Originator = "LANTERIX", Recipients = "31612345678|31687654321", Message = "Hallo" };
        }

        [Fact]
        public void SendsToTwoRecipients()
        {
            MollieSMS sms = Sms("geheim");
            sms.Originator = "Tom & Co";
            sms.DeliveryDate = new DateTime(2027, 1, 2, 3, 4, 5);
            string response = sms.Send();
            Assert.Equal(2, sms.SuccessCount);
            Assert.True(sms.Success);
            Assert.Equal(10, sms.ResultCode);
            // The ampersand in the originator comes back unchanged, so it must survive the
            // request's encoding.
            Assert.Equal("Message sent by Tom & Co, delivered from 2027-01-02 03:04:05.", sms.ResultMessage);
            Assert.Contains("recipients : 2", response);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            MollieSMS sms = Sms("fout");
            sms.Send();
            Assert.False(sms.Success);
            Assert.Equal(0, sms.SuccessCount);
            // A refused login sets ResultCode 30 and leaves Success false and SuccessCount at 0.
            Assert.Equal(30, sms.ResultCode);
            Assert.Equal("Incorrect username or password.", sms.ResultMessage);
        }
    }
}
