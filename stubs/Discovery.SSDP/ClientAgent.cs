// Stand-in for Discovery.SSDP (not served by NuGet here): a plain SSDP M-SEARCH client over UDP,
// with the members that DeviceList.Scan calls. Nothing in the program calls Scan.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Discovery.SSDP
{
    public class Service
    {
        public string Name { get; set; }

        public string Ext { get; set; }
    }
}

namespace Discovery.SSDP.Agents
{
    public class ClientAgent
    {
        public int MaxWaitTime { get; set; } = 1;

        public int MessageCount { get; set; } = 1;

        public TimeSpan DiscoveryTimeout { get; set; } = TimeSpan.FromSeconds(3);

        public IAsyncResult BeginDiscover(string serviceType, AsyncCallback callback, object state)
        {
            Task<IList<Service>> task = Task.Factory.StartNew(s => Discover(serviceType), state);
            task.ContinueWith(t => callback?.Invoke(t));
            return task;
        }

        public IList<Service> EndDiscover(IAsyncResult result)
        {
            return ((Task<IList<Service>>)result).Result;
        }

        private IList<Service> Discover(string serviceType)
        {
            List<Service> services = new List<Service>();
            using (UdpClient udp = new UdpClient(0))
            {
                byte[] search = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nMAN: \"ssdp:discover\"\r\nMX: "
                    + MaxWaitTime + "\r\nST: " + serviceType + "\r\n\r\n");
                for (int i = 0; i < MessageCount; i++)
                {
                    udp.Send(search, search.Length, new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900));
                }
                DateTime end = DateTime.Now + DiscoveryTimeout;
                while (DateTime.Now < end)
                {
                    udp.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                    IPEndPoint from = null;
                    byte[] answer;
                    try
                    {
                        answer = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        break;
                    }
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string line in Encoding.UTF8.GetString(answer).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0)
                        {
                            headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                        }
                    }
                    string name;
                    string ext;
                    headers.TryGetValue("NAME", out name);
                    headers.TryGetValue("EXT", out ext);
                    services.Add(new Service { Name = name, Ext = string.IsNullOrEmpty(ext) ? from.Address.ToString() : ext });
                }
            }
            return services;
        }
    }
}
