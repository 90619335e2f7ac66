/*
 * Checks the RestartManager and Networking helpers on the running machine. Registering for restart
 * is seen through the file named by LANTERIX_RESTART_FILE, which the test creates, reads back and
 * deletes. The networking names are compared with Environment and with the interfaces that are up.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using LANTERIX.Windows;
using Xunit;

namespace LANTERIX.Tests
{
    public class WindowsTests
    {
        [Fact]
        public void RegisterApplicationForRestartHandsOnTheCommandLine()
        {
            string file = Path.GetTempFileName();
            // RegisterApplicationForRestart writes its command line to the file this variable
            // names, so the test can read it back.
            Environment.SetEnvironmentVariable("LANTERIX_RESTART_FILE", file);
            try
            {
                Assert.True(RestartManager.RunningVistaOrLater());
                RestartManager.RegisterApplicationForRestart("/restart 42");
                Assert.Equal("/restart 42", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void IsRestartMessageNeedsQueryEndSessionForCloseApp()
        {
            // Only message 0x11 with an lParam of 1 counts: a zero lParam does not, and neither
            // does message 0x10.
            Assert.True(RestartManager.IsRestartMessage(Message.Create(IntPtr.Zero, 0x11, IntPtr.Zero, new IntPtr(1))));
            Assert.False(RestartManager.IsRestartMessage(Message.Create(IntPtr.Zero, 0x11, IntPtr.Zero, IntPtr.Zero)));
            Assert.False(RestartManager.IsRestartMessage(Message.Create(IntPtr.Zero, 0x10, IntPtr.Zero, new IntPtr(1))));
        }

        [Fact]
        public void NetworkingNamesUserDomainComputerAndMAC()
        {
            Assert.Equal(Environment.UserName, Networking.CurrentUser());
            Assert.Equal(Environment.UserDomainName, Networking.CurrentDomain());
            Assert.Equal(Environment.MachineName, Networking.CurrentComputer());
            // The MAC is twelve uppercase hex digits with no separators, the form
            // PhysicalAddress.ToString gives, so it can be matched against an interface that is
            // up.
            Assert.Matches("^[0-9A-F]{12}$", Networking.CurrentMACAddress());
            Assert.Contains(Networking.CurrentMACAddress(), NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up).Select(n => n.GetPhysicalAddress().ToString()));
        }
    }
}
