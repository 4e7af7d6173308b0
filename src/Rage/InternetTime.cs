/*
 * Returns the current UTC time from a TCP time-protocol server, reusing the last answer for up to
 * five seconds. GetCurrentDateTime either advances the cached LastTime by the elapsed tick count
 * or connects to the server. When it connects, it waits up to five seconds for a reply, reverses
 * the big-endian seconds and adds them to the 1900 epoch. LastAccess and LastTimeCache are the
 * shared state, and they are written only after a reply with nonzero seconds, so a failed call
 * leaves the cache unchanged and the next call tries the network again.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Rage
{
    /// <summary>
    /// Reads UTC time from a public time server over the TCP time protocol on port 37, or from the
    /// server the start names (GameEngine.TimeServer), and caches it, so repeated calls within five
    /// seconds need no network round trip.
    /// </summary>
    public static class InternetTime
    {
        private const string NIST_SERVER = "utcnist.colorado.edu";
        private static uint LastAccess;
        private static long LastTimeCache;

        public static bool CanAccess => TimeSinceLastAccess.TotalSeconds > 5;

        public static DateTime LastTime
        {
            get => new DateTime(LastTimeCache);
            private set => LastTimeCache = value.Ticks;
        }

        /// <summary>
        /// The long difference is cut down to uint, so the interval stays right when TickCount
        /// wraps: LastAccess 4294966796 and TickCount 500 give 1000 ms.
        /// </summary>
        public static TimeSpan TimeSinceLastAccess => 
            TimeSpan.FromMilliseconds((uint)(Environment.TickCount - LastAccess));

        public static DateTime GetCurrentDateTime()
        {
            var sinceLast = TimeSinceLastAccess;
            // Within five seconds the cached time is advanced by the elapsed interval, so
            // successive calls stay monotonic without reconnecting.
            if (sinceLast.TotalSeconds <= 5)
            {
                var predicted = new DateTime(LastTimeCache);
                predicted += sinceLast;
                return predicted;
            }

            byte[] rcvTime = null;
            Socket connection = null;
            using (connection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                try
                {
                    // TimeServer is read as "host:port". A null value means the default host on
                    // port 37, and a value with no colon makes setting[1] throw, which the catch
                    // turns into DateTime.MinValue.
                    string[] setting = GameEngine.TimeServer?.Split(':');
                    var server = setting?[0] ?? NIST_SERVER;
                    IPAddress address = null;

                    address = Dns.GetHostEntry(server).AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);

                    connection.ReceiveTimeout = 5000;
                    connection.SendTimeout = 5000;
                    connection.Connect(address, setting == null ? 37 : int.Parse(setting[1]));

                    var tickCount = (uint)Environment.TickCount;

                    // Spins until bytes arrive or 5000 ms pass. On timeout the buffer stays four
                    // zero bytes, which decode to 0 seconds and so return DateTime.MinValue.
                    while (connection.Available < 1)
                    {
                        if ((uint)Environment.TickCount > tickCount + 5000u)
                        {
                            break;
                        }
                    }

                    rcvTime = new byte[Math.Max(4, connection.Available)];
                    if (connection.Available > 0)
                    {
                        connection.Receive(rcvTime, 0, rcvTime.Length, SocketFlags.None);
                        connection.Close();
                    }
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }

            // The protocol sends the seconds most significant byte first, and reversing the array
            // lets BitConverter read them on a little-endian host.
            Array.Reverse(rcvTime);

            var seconds = BitConverter.ToUInt32(rcvTime, 0);
            if (seconds <= 0)
            {
                return DateTime.MinValue;
            }

            var org = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
            LastAccess = (uint)Environment.TickCount;
            LastTime = org;

            return org;
        }
    }
}
