/*
 * Starts a python3 script as a child process, waits until its TCP port accepts a connection, and
 * kills it on Dispose or when the AppDomain unloads. Parallel test runs are turned off for the
 * assembly because the tests share fixed ports, environment variables and the global web proxy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LANTERIX.Tests
{
    /// <summary>
    /// A server process that a test starts on 127.0.0.1 and stops when it is disposed.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The stubs folder, five directories above the test output directory.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
        readonly Process process;

        /// <summary>Runs Debian's python3 with the arguments and waits until the port answers.</summary>
        public StandIn(int port, string arguments)
        {
            // A port that already answers would let the wait below succeed against another
            // process, so the constructor fails here first.
            if (Answers(port)) throw new InvalidOperationException("Port " + port + " is already in use.");
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false, RedirectStandardError = true });
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            process.BeginErrorReadLine();
            // This kills the process if a test never disposes it, and a second Dispose finds it
            // exited and only waits.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Dispose();
            for (DateTime end = DateTime.Now.AddSeconds(20); !Answers(port); Thread.Sleep(100))
            {
                // The loop polls every 100 ms and gives up after 20 seconds, or as soon as the
                // script exits.
                if (DateTime.Now > end || process.HasExited) throw new InvalidOperationException("The stand-in did not start: " + arguments);
            }
        }

        static bool Answers(int port)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return true; }
            catch (SocketException) { return false; }
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lanterix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            // Waiting for the exit lets the next StandIn on the same port find it free.
            process.WaitForExit();
        }
    }
}
