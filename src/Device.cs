/*
 * Represents one networked camera unit and downloads its new photos to local folders. Connect
 * loads this unit's per-SSID registry settings, opens a Socket.IO connection on port 8080 and
 * registers event handlers. The file_added event, and the image list fetched after connecting,
 * both lead to a target path from getFilePath or GetDestName, a format check against
 * TransmitOption and a RestApis.HttpDownloadImage call. DownloadList holds files in flight until
 * OnDownloadFinshed removes them. Status, Camera and SSID changes are reported through OnChanged,
 * and SaveSettings runs after each download start so that photoNo persists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RestSharp;
using System.IO;
using Microsoft.Win32;
using Quobject.SocketIoClientDotNet.Client;
using System.Net.NetworkInformation;
using System.Threading;
using System.Net.Sockets;
using Socket = Quobject.SocketIoClientDotNet.Client.Socket;

namespace CymeLio
{
    public class Device : IDisposable
    {
        
        /// <summary>
        /// Also names this unit's registry subkey ("&lt;SSID&gt;_path") in LoadSettings and
        /// SaveSettings, so a new value switches to a different set of stored settings.
        /// </summary>
        public String SSID;
        public String Camera;
        public String IP;
        public String Status;
        public String AccessPwd;
        /// <summary>
        /// Selects the layout in getFilePath: null, "" or "no" put files directly in RecievingPath,
        /// and four other values add date and/or custom subfolders. Any unrecognised value makes
        /// getFilePath return null.
        /// </summary>
        public String subFolderOption;
        public String subFolderName;
        public Boolean Connected;
        /// <summary>
        /// Starts as the desktop and is replaced by LoadSettings with the stored "path" value,
        /// whose default is also the desktop.
        /// </summary>
        public String RecievingPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Read by CheckFormatMatched: "onlyjpg" and "onlyraw" filter by extension, and any other
        /// value lets every file through.
        /// </summary>
        public String TransmitOption = "both";
        /// <summary>
        /// Seconds that the next file_added download waits; the handler resets it to 0 afterwards,
        /// so the delay applies once.
        /// </summary>
        public int DownloadSleepTime;
        /// <summary>
        /// Raised with null EventArgs from the socket handlers and REST callbacks below, whenever
        /// Status, Camera or SSID changes.
        /// </summary>
        public EventHandler OnChanged;
        public EventHandler OnDownload;
        public EventHandler OnTakePic;
        public String takePicStatus = "";

        /// <summary>
        /// Path from the previous file_added event, so a repeated event for the same remote file is
        /// ignored.
        /// </summary>
        private String lastPhoto = null;
        private Quobject.SocketIoClientDotNet.Client.Socket socket;
        /// <summary>
        /// Raw (unescaped) remote paths whose download has started but not yet finished, so no file
        /// is downloaded twice at once.
        /// </summary>
        private List<String> DownloadList = new List<string>();
        /// <summary>
        /// Set by camera_add; file_added holds its download until at least 3 seconds have passed
        /// since this time.
        /// </summary>
        private DateTime lastCameraAdd = DateTime.Now;
        /// <summary>
        /// When false, both download paths return before starting any transfer.
        /// </summary>
        public Boolean NeedDownload = true;

        /// <summary>
        /// Prefix of auto-renamed files; GetDestName combines it with photoNo.
        /// </summary>
        public String orderID;
        public Boolean SSIDChanged = false;
        /// <summary>
        /// Counter for auto-renamed files. It starts at 1, GetDestName advances it, and
        /// LoadSettings and SaveSettings persist it per SSID.
        /// </summary>
        public int photoNo = 1;
        public string shutter;
        public bool shutterSuccess;
        public string aperture;
        public bool apertureSuccess;

        /// <summary>
        /// Substring match on the reported model string; null gives false. A match skips the
        /// image-list download on connect.
        /// </summary>
        private bool IsSony(string cameraModel)
        {
            if (cameraModel == null)
                return false;

            if (cameraModel.Contains("Sony"))
                return true;

            if (cameraModel.Contains("SLT-"))
                return true;

            if (cameraModel.Contains("ILCE"))
                return true;

            return false;
        }

        /// <summary>
        /// Asynchronous; the device's list of new images arrives in OnGetNewImages.
        /// </summary>
        public void CheckNewImages()
        {
            RestApis.GetNewImagesListAsync(baseUrl, AccessPwd, new EventHandler(OnGetNewImages));
            
        }

        /// <summary>
        /// Falls back to the shared DeviceList.DefaultPath when RecievingPath is empty or only
        /// whitespace.
        /// </summary>
        public String GetSaveFolder()
        {
            if (this.RecievingPath.Trim() == "")
                return DeviceList.DefaultPath;

            return this.RecievingPath;
        }

        /// <summary>
        /// Reads the global "path" value that DeviceList.LoadSettings and SaveSettings use, not the
        /// per-SSID one. The key is created if missing, and the desktop is the default.
        /// </summary>
        public String DefaultFolder
        {
            get
            {
    
                RegistryKey user = Registry.CurrentUser;

                RegistryKey sk = user.OpenSubKey("Software\\CymeLio\\CymeLio", true);
                if (sk == null)
                {
                    sk = user.CreateSubKey("Software\\CymeLio\\CymeLio");
                }

                String path = sk.GetValue("path", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).ToString();
                sk.Close();
                user.Close();

                return path;
            }

        }

        /// <summary>
        /// Does nothing for an empty IP; otherwise a successful reply reconnects, but only while
        /// Connected is false.
        /// </summary>
        public void PingTest()
        {
            if (IP == "")
                return;

            Ping pingSender = new Ping();
            pingSender.PingCompleted += new PingCompletedEventHandler(OnPingCompleted);
            pingSender.SendAsync(IP, null);
        }

        private void OnPingCompleted(object sender, PingCompletedEventArgs args)
        {
            if (args.Reply != null && args.Reply.Status == IPStatus.Success && !Connected)
                Connect(IP);
        }

        /// <summary>
        /// A single TcpClient for the object's lifetime; ConnectTcpServer connects it, and
        /// TakePicByTcp uses its stream.
        /// </summary>
        private TcpClient client = new TcpClient();

        /// <summary>
        /// Enables TCP keep-alive, then connects synchronously to port 10688 on IP; any exception
        /// yields false.
        /// </summary>
        private bool ConnectTcpServer()
        {
            try
            {
                client.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, true);
                
                client.Connect(IP, 10688);
                
                return true;
            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// Writes one zero byte (a new byte array is zero-filled), then blocks until a reply of up
        /// to ReceiveBufferSize bytes arrives. The reply is discarded, and every exception, such as
        /// an unconnected client, is swallowed.
        /// </summary>
        public void TakePicByTcp()
        {
            try
            {
                NetworkStream stream = client.GetStream();

                if (stream.CanWrite)
                {

                    Byte[] sendBytes = new Byte[1];
                    stream.Write(sendBytes, 0, 1);
                }

                Byte[] bytes = new byte[client.ReceiveBufferSize];
                
                int bytesRead = stream.Read(bytes, 0, client.ReceiveBufferSize);

            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Emits keep_connection on the socket; it is a no-op before Connect has created one.
        /// </summary>
        public void SocketTest()
        {
            
            if (socket == null)
                return;

            socket.Emit("keep_connection");
            
        }

        /// <summary>
        /// Msg carries the escaped remote path that was passed to HttpDownloadImage. Unescaping it
        /// gives back the raw form kept in DownloadList, e.g. "DCIM%2FA.JPG" becomes "DCIM/A.JPG".
        /// Status then shows the file name with a localized completed or failed suffix.
        /// </summary>
        public void OnDownloadFinshed(Object sender, EventArgs args)
        {
            MsgArgs arg = (MsgArgs)args;
            var msg = Uri.UnescapeDataString(arg.Msg);
            DownloadList.Remove(msg);
            String filename = Path.GetFileName(msg);
            if (arg.Result)
            {
                
                this.Status = filename + CymeLio.Lauguage.getResource().GetString("Rest_DownLoad_Completed");

                if (OnChanged != null)
                    OnChanged(this, null);

            } else
            {
                this.Status = filename + CymeLio.Lauguage.getResource().GetString("Rest_DownLoad_Failed");
                if (OnChanged != null)
                    OnChanged(this, null);
            }
        }

        /// <summary>
        /// Builds the local target and creates any missing subfolders as a side effect. The date
        /// comes from the local clock at call time. Example: RecievingPath C:\Pics, subFolderName
        /// Job and "date_subfolder" give C:\Pics\&lt;yyyy-MM-dd&gt;\Job\IMG_1.JPG. "date_name"
        /// gives C:\Pics\&lt;yyyy-MM-dd&gt;-Job\IMG_1.JPG instead.
        /// </summary>
        private String getFilePath(String imageName)
        {
            
            String destName = null;

            if ( (subFolderOption == null)
                || (subFolderOption == "")
                || (subFolderOption == "no"))
            {
                destName = this.RecievingPath + Path.DirectorySeparatorChar + imageName;
            } else if (subFolderOption == "only_custom")
            {

                destName = this.RecievingPath + Path.DirectorySeparatorChar + subFolderName;

                if (!Directory.Exists(destName))
                {
                    Directory.CreateDirectory(destName);
                }

                destName = destName + Path.DirectorySeparatorChar + imageName;

            } else if (subFolderOption == "only_date")
            {

                DateTime currentTime = DateTime.Now;
                String str_date = currentTime.ToString("yyyy-MM-dd");

                destName = this.RecievingPath + Path.DirectorySeparatorChar + str_date;
                if (!Directory.Exists(destName))
                {
                    Directory.CreateDirectory(destName);
                }

                destName = destName + Path.DirectorySeparatorChar + imageName;
            }
            else if (subFolderOption == "date_name")
            {
                DateTime currentTime = DateTime.Now;
                String str_date = currentTime.ToString("yyyy-MM-dd");

                destName = this.RecievingPath + Path.DirectorySeparatorChar + str_date + "-" + subFolderName;
                
                if (!Directory.Exists(destName))
                {
                    Directory.CreateDirectory(destName);
                }

                destName = destName + Path.DirectorySeparatorChar + imageName;
            } else if (subFolderOption == "date_subfolder")
            {
                DateTime currentTime = DateTime.Now;
                String str_date = currentTime.ToString("yyyy-MM-dd");

                destName = this.RecievingPath + Path.DirectorySeparatorChar + str_date;
                if (!Directory.Exists(destName))
                {
                    Directory.CreateDirectory(destName);
                }

                destName = destName + Path.DirectorySeparatorChar + subFolderName;

                if (!Directory.Exists(destName))
                {
                    Directory.CreateDirectory(destName);
                }

                destName = destName + Path.DirectorySeparatorChar + imageName;


            }

            return destName;
        }

        /// <summary>
        /// Handles the image list requested on connect. It quits on a failed request, a null list
        /// or NeedDownload false, and handles each file on its own so that one failure doesn't stop
        /// the rest.
        /// </summary>
        public void OnGetNewImages(Object sender, EventArgs args)
        {
            FileListArgs fileArgs = (FileListArgs)args;

            
            if (!fileArgs.Result)
                return;

            if (fileArgs.Files == null)
                return;

            if (NeedDownload == false)
                return;

           foreach (String file in fileArgs.Files)
            {             

                try
                {
                    var fullname = file;

                    String name = Path.GetFileName(fullname);
                    // The name is taken from the raw path, while the escaped form goes into the
                    // download URL.
                    fullname = Uri.EscapeDataString(fullname);

                    var destName = getFilePath(name);
                    
                    // Filtering uses the local target's extension, which matches the remote one
                    // because the name is copied.
                    if (!CheckFormatMatched(destName))
                        continue;

                    // Skips files already at the getFilePath location and files whose download is
                    // still in flight.
                    if (!File.Exists(destName))
                    {

                        if (DownloadList.Contains(file))
                            continue;

                        // With AutoRename on, this replaces the target with a counter-based name
                        // in DefaultPath and advances photoNo. The existence check above has
                        // already run against the unrenamed path.
                        destName = GetDestName(destName);
                        
                        RestApis.HttpDownloadImage(this.baseUrl, fullname, destName,"", this, OnDownload, new EventHandler(OnDownloadFinshed));

                        // Persists the photoNo that GetDestName may have just advanced.
                        SaveSettings();
                        DownloadList.Add(file);

                    }

                }
                catch (Exception e)
                {
                    // Reports the error and drops the file from DownloadList, so a later list can
                    // try it again.
                    this.Status = Lauguage.getResource().GetString("Rest_DownLoad_Failed") + e.Message;
                    if (OnChanged != null)
                        OnChanged(this, null);
                    DownloadList.Remove(file);
                }
            }
            
        }


        /// <summary>
        /// Reads this SSID's subkey, e.g. SSID "Cam1" uses subkey "Cam1_path", and creates it with
        /// defaults when absent. The int cast on "photono" expects the DWORD that SaveSettings
        /// writes for an int.
        /// </summary>
        public void LoadSettings()
        {

            String subFolder = "\\" + SSID + "_path";

            RegistryKey user = Registry.CurrentUser;

            RegistryKey sk = user.OpenSubKey("Software\\QuadaVel" + subFolder, true);
            if (sk == null)
            {
                sk = user.CreateSubKey("Software\\QuadaVel" + subFolder);
            }

            RecievingPath = sk.GetValue("path", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).ToString();
            subFolderOption = sk.GetValue("sub_folder_option", "no").ToString();
            subFolderName = sk.GetValue("sub_folder_name", "").ToString();
            AccessPwd = sk.GetValue("pwd", "").ToString();
            TransmitOption = sk.GetValue("transmit", "both").ToString();

            orderID = sk.GetValue("orderid", "").ToString();
                
            photoNo = (int)sk.GetValue("photono", 1);
            sk.Close();

        }

        /// <summary>
        /// Writes the same values that LoadSettings reads, creating the per-SSID subkey when
        /// needed.
        /// </summary>
        public void SaveSettings()
        {
            String subFolder = "\\" + SSID + "_path";

            RegistryKey user = Registry.CurrentUser;

            RegistryKey sk = user.OpenSubKey("Software\\QuadaVel" + subFolder, true);
            if (sk == null)
            {
                sk = user.CreateSubKey("Software\\QuadaVel" + subFolder);
            }

            sk.SetValue("path", RecievingPath);
            sk.SetValue("sub_folder_option", subFolderOption);
            sk.SetValue("sub_folder_name", subFolderName);
            sk.SetValue("pwd", AccessPwd);
            sk.SetValue("transmit", TransmitOption);

            sk.SetValue("orderid", orderID);
            sk.SetValue("photono", photoNo);

            sk.Close();
            user.Close();
        
        }

        public bool checkIp()
        {

            return true;
        }

        /// <summary>
        /// No port is given, so REST calls go to HTTP's default port 80, while the socket uses
        /// 8080.
        /// </summary>
        public String baseUrl {
            get {
                return "http://" + IP;
            }
        }

        /// <summary>
        /// Maps the manager's ReadyState: no socket or CLOSED shows disconnected, OPEN shows
        /// connected, and any other state (e.g. OPENING) shows connecting.
        /// </summary>
        public String socketStatus
        {
            get
            {
                if (socket == null)
                    return CymeLio.Lauguage.getResource().GetString("Io_DisConnected");
                else if (socket.Io().ReadyState == Quobject.SocketIoClientDotNet.Client.Manager.ReadyStateEnum.OPEN)
                    return CymeLio.Lauguage.getResource().GetString("Io_Connected"); //"连接";
                else if (socket.Io().ReadyState == Quobject.SocketIoClientDotNet.Client.Manager.ReadyStateEnum.CLOSED)
                    return CymeLio.Lauguage.getResource().GetString("Io_DisConnected"); //"断开";

                return CymeLio.Lauguage.getResource().GetString("Io_Connecting");
            }
        }

        /// <summary>
        /// With AutoRename "true", the input's folder is ignored and only its extension is kept.
        /// Example: orderID "A7", photoNo 3 and ".JPG" give DefaultPath\A7_3.JPG, and photoNo
        /// becomes 4. If that file exists, A7_4(1).JPG, A7_4(2).JPG and so on are tried, since
        /// photoNo has already advanced. Otherwise a path that already contains the save folder is
        /// returned as is, and anything else is put under it.
        /// </summary>
        public String GetDestName(String filename)
        {
            String destName = "";

            if (DeviceList.AutoRename == "true")
            {
                destName = String.Format(DeviceList.DefaultPath + Path.DirectorySeparatorChar + "{0}_{1}{2}", orderID, photoNo, Path.GetExtension(filename));
                photoNo++;
                int count = 1;
                while (File.Exists(destName))
                {
                    destName = String.Format(DeviceList.DefaultPath + Path.DirectorySeparatorChar + "{0}_{1}({2}){3}", orderID, photoNo, count,Path.GetExtension(filename));
                    count++;
                }
            }
            else
            {
                if (filename.Contains(GetSaveFolder())) {
                    return filename;
                }
                else
                {
                    destName = GetSaveFolder() + Path.DirectorySeparatorChar + filename;
                }
                
            }
            return destName;
        }

        /// <summary>
        /// LoadSettings runs first so that the handlers use this SSID's folders and filters.
        /// ForceNew gives each socket its own manager, which retries every 500 ms up to 1000 times.
        /// AutoConnect is off, so every handler is attached before socket.Connect at the end. A
        /// socket that is still OPENING is left alone; any other existing socket is closed and
        /// replaced.
        /// </summary>
        public void Connect(string ip)
        {

            IO.Options op = new IO.Options();
            op.ForceNew = true;
            op.Multiplex = true;

            LoadSettings();

            op.Reconnection = true;
            op.ReconnectionDelay = 500;
            op.ReconnectionAttempts = 1000;
            op.AutoConnect = false;

            if (socket == null)
            {
                socket = IO.Socket("http://" + ip + ":8080", op);
            }
            else if (socket.Io().ReadyState == Quobject.SocketIoClientDotNet.Client.Manager.ReadyStateEnum.OPENING)
            {
                return;
            } else { 
                socket.Close();
                socket = IO.Socket("http://" + ip+ ":8080", op);
            }

            if (socket.HasListeners("file_added"))
                socket.Listeners("file_added").Clear();

            if (socket.HasListeners("camera_add"))
                socket.Listeners("camera_add").Clear();

            if (socket.HasListeners(Socket.EVENT_CONNECT))
                socket.Listeners(Socket.EVENT_CONNECT).Clear();

            if (socket.HasListeners(Socket.EVENT_DISCONNECT))
                socket.Listeners(Socket.EVENT_DISCONNECT).Clear();


            if (socket.HasListeners(Socket.EVENT_CONNECT_ERROR))
                socket.Listeners(Socket.EVENT_CONNECT_ERROR).Clear();

            

            // The mode and timer queries are synchronous and share one ApiResult. Camera becomes
            // empty when the mode query fails. CheckSSID may then switch settings asynchronously,
            // and models matched by IsSony skip the image-list download.
            socket.On(Socket.EVENT_CONNECT, () =>
            {

                Connected = true;

                
                ApiResult result = new ApiResult();
                var mode =   RestApis.GetCameraModeSync(result, this.baseUrl, this.AccessPwd);
                if (result.Result)
                {
                    this.Camera = mode;
                } else {
                    this.Camera = "";
                }
                

                if (RestApis.GetTimerStatusSync(result, this.baseUrl, this.AccessPwd) == "true")
                    Status = CymeLio.Lauguage.getResource().GetString("Rest_Listening");

                if (OnChanged != null)
                    OnChanged(this, null);

                CheckSSID();

                if (!IsSony(mode))
                {
                    CheckNewImages();
                }
            });

            // Only clears Connected; Status is kept and OnChanged is not raised.
            socket.On(Socket.EVENT_CONNECT_ERROR, () =>
            {
                Connected = false;

                return;
            });

            socket.On(Socket.EVENT_DISCONNECT, () =>
            {

                this.Connected = false;
                Status = CymeLio.Lauguage.getResource().GetString("Rest_DisConnect");

                if (OnChanged != null)
                    OnChanged(this, null);

          
            });

            // Records the time the download delay in file_added is measured from. The imageformat
            // query's return value is not used, and the shared result is overwritten by the mode
            // query, whose outcome decides Camera.
            socket.On("camera_add", () =>
            {

                Camera = CymeLio.Lauguage.getResource().GetString("Camera_Connected"); //"已连接";
                ApiResult result = new ApiResult();
                lastCameraAdd = DateTime.Now;
                RestApis.GetConfigValueSync(this.baseUrl, this.AccessPwd, "imageformat", result);
                var mode = RestApis.GetCameraModeSync(result, this.baseUrl, this.AccessPwd);
                if (result.Result)
                {
                    this.Camera = mode;
                }
                else
                {
                    this.Camera = "";
                }

                if (OnChanged != null)
                    OnChanged(this, null);
            });

            socket.On("reconnect", () =>
            {
                this.Status = Lauguage.getResource().GetString("Io_Reconnect");
                if (OnChanged != null)
                    OnChanged(this, null);
            });

            socket.On("camera_remove", () =>
            {
                Camera = CymeLio.Lauguage.getResource().GetString("Camera_Disconnected");

                if (OnChanged != null)
                    OnChanged(this, null);
            });

            // Handles a newly captured file. Names equal to foo.jpg in any case, and repeats of
            // the last path, are ignored. Without a subfolder option the target comes from
            // GetDestName; otherwise it comes from getFilePath.
            socket.On("file_added", (filename) =>
            {
                try
                {
                    var fullname = filename.ToString();

                    String name = Path.GetFileName(fullname);

                    if (name.ToLower() == "foo.jpg")
                        return;

                    if (lastPhoto == fullname)
                        return;
                    
                    lastPhoto = fullname;

                    fullname = Uri.EscapeDataString(fullname);

                    String destName = null;
                    if ((subFolderOption == null) || (subFolderOption == "no"))
                    {
                        destName = GetDestName(name);

                    }
                    else
                    {
                        destName = getFilePath(name);
                    }

                    if (NeedDownload == false)
                        return;

                    if (!CheckFormatMatched(destName))
                        return;

                    if (!DownloadList.Contains(filename.ToString()))
                    {

                        Status = String.Format(Lauguage.getResource().GetString("Rest_Download_Params"), name);

                        if (OnChanged != null)
                            OnChanged(this, null);

                        // Blocks this handler for the one-time DownloadSleepTime delay, then
                        // clears it.
                        Thread.Sleep(this.DownloadSleepTime * 1000);

                        this.DownloadSleepTime = 0;

                        // The delay is measured before each one-second sleep, so it overshoots.
                        // Example: camera_add at t and file_added at t+1 leave the loop at about
                        // t+4, after three sleeps with measured delays of 1, 2 and 3 seconds.
                        TimeSpan ts = (DateTime.Now - lastCameraAdd);

                        while (ts.TotalSeconds < 3)
                        {
                            ts = (DateTime.Now - lastCameraAdd);
                            Thread.Sleep(1000);
                        }

                        RestApis.HttpDownloadImage(this.baseUrl, fullname, destName,"", this, OnDownload,new EventHandler(OnDownloadFinshed));

                        SaveSettings();
                        // Stored unescaped, matching what OnDownloadFinshed removes.
                        DownloadList.Add(filename.ToString());
                    }
                }
                catch (Exception e)
                {
                    this.Status = Lauguage.getResource().GetString("Rest_DownLoad_Failed") + e.Message;
                    if (OnChanged != null)
                        OnChanged(this, null);
                }
            }

            );

            socket.Connect();
        }

        public void GetCamera()
        {

        }

        /// <summary>
        /// Compares extensions without regard to case. "onlyjpg" accepts only .jpg and .jpeg;
        /// "onlyraw" rejects those two and accepts everything else, including files with no
        /// extension.
        /// </summary>
        private Boolean CheckFormatMatched(String destName)
        {
            String format = Path.GetExtension(destName);

            if (TransmitOption == "onlyjpg")
            {
                if (format.ToUpper() != ".JPG" && format.ToUpper() != ".JPEG")
                    return false;
            } else if (TransmitOption == "onlyraw")
            {
                if (format.ToUpper() == ".JPG" || format.ToUpper() == ".JPEG")
                    return false;
            }

            return true;
        }

        public void StartTether()
        {
            this.Connect(IP);

        }

        public void TakePic()
        {
            RestApis.TakePic(this.baseUrl,this.AccessPwd);

        }
        public void SetBrowseMode(String state) {
            RestApis.SetBrowseModeAsync(this.baseUrl, state,"",null);
        }
        public void SocketPing()
        {
            if (socket != null)
                socket.Emit("ping");
        }

        private void CheckSSID() {
            RestApis.GetNetworkASync(baseUrl,this.AccessPwd,new EventHandler(OnGetNetwork));
        }
        /// <summary>
        /// When the device reports a different SSID, the unit adopts it and loads that SSID's
        /// stored settings, or their defaults, into memory. SaveSettings then writes them back, so
        /// the new subkey holds a full set of values.
        /// </summary>
        private void OnGetNetwork(object sender,EventArgs args) {
            MsgArgs e = (MsgArgs)args;
            if (e.Result) {
                if (this.SSID != e.Object["ssid"].ToString()) {
                    this.SSID = e.Object["ssid"].ToString();
                    this.SSIDChanged = true;

                    LoadSettings();
                    SaveSettings();

                    if (OnChanged != null)
                        OnChanged(this, null);
                }
            }

        }

        
        public void CheckStatus()
        {

        }

        public void Dispose()
        {

        }

        ~Device()
        {
            this.Dispose();
        }

        /// <summary>
        /// Maps the tether-start result to a listening or error Status and notifies listeners.
        /// </summary>
        void OnStartTether(object sender, EventArgs args)
        {

            if (((MsgArgs)args).Result)
                this.Status = CymeLio.Lauguage.getResource().GetString("Rest_Listening"); // "监听中";
            else
                this.Status = CymeLio.Lauguage.getResource().GetString( "Rest_Start_Auto_View_Mode_Error"); // "启动自动浏览模式失败";

            if (this.OnChanged != null)
                OnChanged(this, null);
        }

        public void StopTether()
        {
            
        }

        /// <summary>
        /// Synchronously writes the shutter field to the "shutterspeed" setting; shutterSuccess
        /// records whether the request succeeded.
        /// </summary>
        public void SetShutter()
        {
            ApiResult result = new ApiResult();
            RestApis.SetConfigValueSync(baseUrl, AccessPwd, "shutterspeed", shutter,result);
            if (result.Result)
            {
                this.shutterSuccess = true;
            } else
            {
                this.shutterSuccess = false;
            }
        }

        /// <summary>
        /// Same as SetShutter, but the caller supplies the setting name and aperture supplies the
        /// value.
        /// </summary>
        public void SetAperture(string tag)
        {
            ApiResult result = new ApiResult();
            RestApis.SetConfigValueSync(baseUrl, AccessPwd,tag, aperture,result);
            if (result.Result)
            {
                this.apertureSuccess = true;
            }
            else
            {
                this.apertureSuccess = false;
            }
        }

    }

}
