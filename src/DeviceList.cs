/*
 * Finds, tracks and persists camera units. Scan runs an SSDP search, and Discovered merges each
 * service by SSID through CheckDevice. IPScan probes hosts .1 to .254 with REST info requests,
 * adds each responder through AddDevice and raises OnDiscover after all 254 replies. Manually
 * added units are kept in list.json under AppData, while global options live in the registry and
 * in static fields that Device reads. Both settings methods also replace the RestApis download
 * semaphore.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Discovery.SSDP;
using Discovery.SSDP.Agents;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using RestSharp;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Collections;
using System.Net;
using System.Net.Sockets;

namespace CymeLio
{ 
    public class DeviceList
    {

        /// <summary>
        /// SSDP agent that Scan and Discovered use.
        /// </summary>
        private ClientAgent client = new ClientAgent();

        /// <summary>
        /// deviceList holds every known unit, and manualList the subset that AddDevice added and
        /// SaveManualList writes to list.json.
        /// </summary>
        public List<Device> deviceList = new List<Device>();
        public List<Device> manualList = new List<Device>();
        public EventHandler OnDiscover;
        /// <summary>
        /// Global save folder; Device uses it as the fallback folder and as the folder for
        /// auto-renamed files.
        /// </summary>
        public static String DefaultPath;
        /// <summary>
        /// Compared with the exact string "true" in Device.GetDestName.
        /// </summary>
        public static String AutoRename = "false";
        public static String AutoBuildVideo = "false";
        public static String VideoBuildPath;
        public static String VideoFrameRate = "1";

        public Boolean NeedDownload;
        public int DownloadDelay;
        /// <summary>
        /// Number of slots in the download semaphore that RestApis uses; LoadSettings defaults it
        /// to 10.
        /// </summary>
        public int MaxDownloadThead = 1;



        /// <summary>
        /// Counts IPScan replies under lockObj; OnDiscover fires when it reaches 254.
        /// </summary>
        private int scanCount;


        /// <summary>
        /// Searches for one service type with a 3-second timeout; results arrive in Discovered.
        /// </summary>
        public void Scan()
        {

            client.MaxWaitTime = 1; //最大延迟时间
            client.MessageCount = 1; //轮询次数
            client.DiscoveryTimeout = new TimeSpan(0, 0, 3); //搜索超时时间

            //开始搜索
            client.BeginDiscover("upnp:QuadaVel", new AsyncCallback(Discovered), null);


        }

        public void IPScan(String baseIP)
        {
            scanCount = 0;
            baseIP = baseIP.Replace(".*", ".");
            for (int i = 1; i < 255; i++)
            {
                String destIP = baseIP + i.ToString();
                RestApis.GetInfoASync("http://" + destIP, "", new EventHandler(OnGetInfo));
            }
        }

        object lockObj = new object();

        /// <summary>
        /// The sender is the probed URL, or "error" for a failed probe. The lock serialises the
        /// count and the list updates, and OnDiscover needs all 254 callbacks, whether they succeed
        /// or fail.
        /// </summary>
        private void OnGetInfo(Object sender, EventArgs args)
        {
            
            lock (lockObj)
            {
                scanCount++;
            
            
                String destIP = (String)sender;
                if (destIP != "error")
                {
                    destIP = destIP.Replace("http://", "");
                    this.AddDevice(destIP);
                }

                if (scanCount == 254)
                {
                    if (OnDiscover != null)
                        OnDiscover(this, null);
                }
            }

        }
        private void Discovered(IAsyncResult ar)
        {

            IList<Discovery.SSDP.Service> list = client.EndDiscover(ar);

            if (list.Any())
            {

                foreach (Discovery.SSDP.Service serv in list)
                {
                    Device dev = new Device();
                    dev.SSID = serv.Name;
                    dev.IP = serv.Ext;
                    dev.RecievingPath = DeviceList.DefaultPath;
                    if (dev.IP.Contains(",")) {
                        var ipAry = dev.IP.Split(new char[] { ',' });
                        dev.IP = ipAry[ipAry.Length - 1];


                    }

                    CheckDevice(dev);
                }

            }

            if (OnDiscover != null)
            {
                OnDiscover(this, null);
            }

        }

        private String GetAppDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CymeLio");


        }

        /// <summary>
        /// Returns null, and connects nothing, when a unit with this IP is already known. Otherwise
        /// the unit joins both lists, list.json is rewritten, and the connection starts.
        /// </summary>
        public Device AddDevice(String ip, String ssid = "QuadaVel")
        {
            
            Device dev = new Device();
            dev.IP = ip;
            dev.SSID = ssid;

            foreach (Device existing in deviceList)
            {
                if (existing.IP == ip)
                    return null;
            }

            deviceList.Add(dev);

            manualList.Add(dev);
            SaveManualList();

            dev.Connect(ip);
            return dev;
        }

        /// <summary>
        /// Rewrites list.json only if the unit was added manually.
        /// </summary>
        public void RemoveDevice(Device dev)
        {
            if (manualList.Contains(dev))
            {
                manualList.Remove(dev);
                SaveManualList();
            }

            deviceList.Remove(dev);
        }

        /// <summary>
        /// Clears manualList and re-adds each stored entry through AddDevice, which rewrites the
        /// file each time. An entry whose IP is already in deviceList is skipped, so it is left out
        /// of manualList and out of the next save.
        /// </summary>
        public void LoadManualList()
        {
            var filepath = Path.Combine(GetAppDataPath(), "list.json");

            if (!File.Exists(filepath))
                return;

            var filestr = File.ReadAllText(filepath);
            if (filestr == "")
                return;

            JArray dev_array = JArray.Parse(filestr);
            
            manualList.Clear();

            for (int i = 0; i < dev_array.Count; i++)
            {

                if (dev_array[i] == null)
                    continue;

               AddDevice(dev_array[i]["ip"].ToString(), dev_array[i]["ssid"].ToString());
                
            }
        }

        /// <summary>
        /// Writes the global options to the same key that LoadSettings reads; the value names,
        /// including "downlloaddelay", must match there. The new semaphore's size takes effect for
        /// downloads started afterwards.
        /// </summary>
        public void SaveSettings()
        {

            String subFolder = "\\" + "" + "CymeLio";


            var user = Registry.CurrentUser;


            var sk = user.OpenSubKey("Software\\CymeLio" + subFolder, true);
            if (sk == null)
            {
                sk = user.CreateSubKey("Software\\CymeLio" + subFolder);
            }

            sk.SetValue("path", DeviceList.DefaultPath);

            sk.SetValue("needdownload", NeedDownload);

            sk.SetValue("downlloaddelay", DownloadDelay);

            sk.SetValue("maxdownload", MaxDownloadThead);

            sk.SetValue("autorename", AutoRename);

            
            sk.SetValue("videopath", VideoBuildPath);
            sk.SetValue("videoframerate", VideoFrameRate);
            sk.SetValue("autobuildvideo",AutoBuildVideo);


            

            RestApis.semaphore = new Semaphore(MaxDownloadThead, MaxDownloadThead);

            sk.Close();
            user.Close();
        }

        /// <summary>
        /// The int casts expect DWORDs, which SaveSettings writes for int fields. A bool is stored
        /// as its text "True" or "False", which is why NeedDownload is read back with bool.Parse.
        /// </summary>
        public void LoadSettings()
        {
            var key = Registry.CurrentUser;

            var sk = key.OpenSubKey("Software\\CymeLio\\CymeLio", true);
            if (sk == null)
            {
                sk = key.CreateSubKey("Software\\CymeLio\\CymeLio");
            }


            DeviceList.DefaultPath = sk.GetValue("path", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).ToString();
            NeedDownload = bool.Parse(sk.GetValue("needdownload", "True").ToString());
            DownloadDelay = (int)sk.GetValue("downlloaddelay", 0);
            MaxDownloadThead = ((int)sk.GetValue("maxdownload", 10));
            DeviceList.AutoRename = sk.GetValue("autorename", "false").ToString();
            DeviceList.AutoBuildVideo = sk.GetValue("autobuildvideo", "false").ToString();
            DeviceList.VideoFrameRate = sk.GetValue("videoframerate", "1").ToString();
            VideoBuildPath = sk.GetValue("videopath", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).ToString();

            RestApis.semaphore = new Semaphore(MaxDownloadThead, MaxDownloadThead);

        }

        /// <summary>
        /// Sends one UDP broadcast of a fixed UTF-16 text to port 41234, then closes the socket
        /// without waiting for any reply.
        /// </summary>
        public void TakePicByUDP()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            IPEndPoint iep = new IPEndPoint(IPAddress.Broadcast, 41234);

            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            //设置允许在此套接字中发送广播数据包
            string str = "你好,TEST SEND!";
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(str);
            socket.SendTo(buffer, iep);

            socket.Close();
        }

        /// <summary>
        /// Builds the JSON by hand, with JsonConvert.ToString quoting and escaping each value. Two
        /// units give [{"ip":"a","ssid":"b"},{"ip":"c","ssid":"d"}]. An empty list writes "", which
        /// LoadManualList treats as no entries, and errors from creating the folder or writing the
        /// file are ignored.
        /// </summary>
        public void SaveManualList()
        {
            var json = "";


            foreach (Device dev in manualList)
            {
                json += "{\"ip\":" + JsonConvert.ToString(dev.IP) + ",\"ssid\":" + JsonConvert.ToString(dev.SSID) + "},";
            }

            if (json != "")
            {
                json = "[" + json.Remove(json.Length - 1) + "]";
            }


            var filepath = Path.Combine(GetAppDataPath(), "list.json");
            var folderPath = GetAppDataPath();
            if (!(File.Exists(filepath) || Directory.Exists(folderPath)))
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch (Exception e)
                {

                };
            }

            try
            {
                File.WriteAllText(filepath, json);
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Matches by SSID. A known unit that reports a new address is reconnected to it and true
        /// is returned; an unknown one is added, connected, and false is returned.
        /// </summary>
        private Boolean CheckDevice(Device dev)
        {

            foreach (Device devItem in deviceList)
            {
                if (devItem.SSID == dev.SSID)
                {
                    if (devItem.IP != dev.IP)
                    {
                        devItem.Connect(dev.IP);
                    }

                    return true;
                }
            }

            deviceList.Add(dev);

            dev.Connect(dev.IP);

            return false;
        }

    }
}
