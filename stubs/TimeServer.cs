// Stand-in for the public time server that Rage.InternetTime asks, on this machine: it speaks the time protocol
// (RFC 868), sending each connection the machine's UTC time as four big-endian bytes of seconds since 1900, then
// closing it. The start's --time-server setting (the hook's GameEngine.TimeServer) points the hook at it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class TimeServer : IDisposable
{
    private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public TimeServer()
    {
        listener.Start();
        Address = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>Where the server listens, as HOST:PORT.</summary>
    public string Address { get; }

    /// <summary>The time last sent, to the second.</summary>
    public DateTime LastSent { get; private set; }

    private void Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            using (client)
            {
                uint seconds = (uint)(DateTime.UtcNow - Epoch).TotalSeconds;
                LastSent = Epoch.AddSeconds(seconds);
                client.GetStream().Write(new[] { (byte)(seconds >> 24), (byte)(seconds >> 16), (byte)(seconds >> 8), (byte)seconds }, 0, 4);
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
