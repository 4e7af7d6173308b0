// Stand-in for the hook's update server, on this machine: it answers the update check with the latest version
// and the address of its download, and serves the download. The start's --update-server setting (the hook's
// GameEngine.UpdateServer) points the hook at it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class UpdateServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Version latestVersion;
    private readonly byte[] download;

    public UpdateServer(Version latestVersion, byte[] download)
    {
        this.latestVersion = latestVersion;
        this.download = download;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>The address the update check asks.</summary>
    public string Url { get; }

    private int downloads;

    /// <summary>How many times the download was fetched.</summary>
    public int Downloads => Volatile.Read(ref downloads);

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            byte[] body;
            if (context.Request.Url.AbsolutePath == "/download")
            {
                Interlocked.Increment(ref downloads);
                body = download;
            }
            else
            {
                body = Encoding.UTF8.GetBytes(latestVersion + "\n" + Url + "download\n");
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
