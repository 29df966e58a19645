using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace NewSMS.Tests
{
    [CollectionDefinition(nameof(Gateway))]
    public class GatewayCollection : ICollectionFixture<Gateway> { }

    // Starts the gateway stand-in (stubs/Gateway) for the tests of its collection and points the program's
    // WebRequest at it as start.sh does: through the http_proxy setting.
    public sealed class Gateway : IDisposable
    {
        static readonly List<string> lines = new List<string>();
        static Process process;

        public Gateway()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dll = Path.Combine(Ui.Root, "stubs/Gateway/bin/Debug/net10.0/Gateway.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            process.OutputDataReceived += (s, e) => { lock (lines) lines.Add(e.Data ?? ""); };
            process.BeginOutputReadLine();
            for (int i = 0; i < 150 && !Output().Any(l => l.Contains("Now listening")); i++)
                Thread.Sleep(100);
            Environment.SetEnvironmentVariable("http_proxy", $"http://127.0.0.1:{port}");
        }

        public void Dispose() => process.Kill();

        public static string[] Output()
        {
            lock (lines)
                return lines.ToArray();
        }

        // What the stand-in printed for each accepted message since the given count of output lines.
        public static string[] SentSince(int count) => Output().Skip(count).Where(l => l.StartsWith("sent ")).ToArray();
    }
}
