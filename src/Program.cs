/*
 * Starts a single-instance Windows Forms app with a fixed Chinese culture, a file trace log and
 * raised HTTP connection limits, then runs MainForm until it closes. RestApis holds static helpers
 * that each build a new RestClient for a device base URL and attach a NetworkCredential made of a
 * fixed user name and the caller's password. Async helpers report through an EventHandler callback
 * carrying MsgArgs or FileListArgs, while sync helpers fill a caller-supplied ApiResult and
 * sometimes return one JSON field as a string. HttpDownloadImage buffers a whole file in memory
 * under the shared semaphore before writing it out, and DownloadFileAsync streams into a
 * HikFileStream whose byte count drives its progress events.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace CymeLio
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			bool createdNew;
			// The mutex is named after the product, so a second copy of the app finds it already
			// owned, shows a warning and exits without opening a window. The first copy keeps
			// ownership until Run returns and ReleaseMutex is called.
			Mutex mutex = new Mutex(true, Application.ProductName, out createdNew);
			if (!createdNew)
			{
				MessageBox.Show(null, "RALLATOR Receive正在运行中...", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Application.Exit();
				return;
			}
			// Passing false ignores the user's regional overrides, so number and date formatting
			// is the same on every machine. Lauguage.getResource runs only after both cultures are
			// set.
			CultureInfo cultureInfo = new CultureInfo("zh-cn", false);
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Lauguage.getResource();
			// Raises the per-host limit on concurrent HttpWebRequest connections far above the
			// .NET default, so parallel downloads and scans are not queued behind each other.
			ServicePointManager.DefaultConnectionLimit = 1500;
			Program.SetTrace();
			// Mono's HttpWebRequest waits on work posted to this context: with it, IPScan from the UI thread stalls.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
			mutex.ReleaseMutex();
		}

		/// <summary>
		/// Logs go to a CymeLio folder under the roaming application data directory, which is
		/// created on first run.
		/// </summary>
		private static void SetTrace()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CymeLio");
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			string logFile = Path.Combine(folder, "cymelio_log.txt");
			// Once the log grows past 200000 bytes it is deleted at startup, so the log restarts
			// rather than growing without bound. A smaller log is appended to.
			if (File.Exists(logFile) && new FileInfo(logFile).Length > 200000L)
			{
				File.Delete(logFile);
			}
			Trace.Listeners.Add(new TextWriterTraceListener(logFile));
			// AutoFlush writes each trace line to disk at once, so the log stays complete even if
			// the process dies.
			Trace.AutoFlush = true;
		}
	}

	/// <summary>
	/// Result starts false. The sync helpers set it to true only on success, so a path that never
	/// assigns it reads as failure.
	/// </summary>
	public class ApiResult
	{
		public ApiResult()
		{
			this.Result = false;
		}

		public bool Result;

		public string Msg;

		public JObject Object;
	}

	public class FileListArgs : MsgArgs
	{
		public FileListArgs(string command) : base(command)
		{
		}

		public JArray Files;
	}

	/// <summary>
	/// Handlers receive this as plain EventArgs and must cast it. Command names the request that
	/// produced it, and Result starts false.
	/// </summary>
	public class MsgArgs : EventArgs
	{
		public MsgArgs(string command)
		{
			this.Command = command;
			this.Result = false;
		}

		public string Command;

		public bool Result;

		public string Msg;

		public JObject Object;
	}

	/// <summary>
	/// Progress holds a whole-number percentage as text, such as "25".
	/// </summary>
	public class ProgressArgs : EventArgs
	{
		public string Progress;
	}

	internal class HikFileStream : FileStream
	{
		/// <summary>
		/// FileMode.Create overwrites any existing file, and FileShare.None keeps other openers out
		/// while the download writes.
		/// </summary>
		public HikFileStream(string path) : base(path, FileMode.Create, FileAccess.Write, FileShare.None)
		{
		}

		public long CurrentSize { get; private set; }

		public event EventHandler Progress;

		/// <summary>
		/// Each write adds its byte count to CurrentSize and then raises Progress, so Stream.CopyTo
		/// into this stream fires one event per copied chunk.
		/// </summary>
		public override void Write(byte[] array, int offset, int count)
		{
			base.Write(array, offset, count);
			this.CurrentSize += count;
			this.Progress?.Invoke(this, EventArgs.Empty);
		}
	}

	internal class RestApis
	{
		public bool DownloadFile(string src, string dest)
		{
			return true;
		}

		/// <summary>
		/// Checks run in a fixed order. For a 500, the JSON "message" field is returned with a
		/// localized prefix, or the raw body if it does not parse. For 408 and 504, a fixed text is
		/// returned. Otherwise StatusDescription is used when set, and ErrorMessage is used only
		/// when it is null. A null response, or a response matching none of these, yields "".
		/// </summary>
		private static string GetMsgFromReponse(IRestResponse res, string code = "")
		{
			try
			{
				if (res != null)
				{
					if (res.StatusCode == HttpStatusCode.InternalServerError)
					{
						try
						{
							string message = JObject.Parse(res.Content)["message"].ToString();
							return Lauguage.getResource().GetString("Rest_GetData_Error") + message;
						}
						catch
						{
						}
						return res.Content;
					}
					if (res.StatusCode == HttpStatusCode.RequestTimeout || res.StatusCode == HttpStatusCode.GatewayTimeout)
					{
						return "超时";
					}
					if (res.StatusDescription != null)
					{
						return res.StatusDescription;
					}
					if (res.ErrorMessage != null)
					{
						if (res.ErrorMessage == "Unable to connect to the remote server")
						{
							return Lauguage.getResource().GetString("Rest_Connect_Quadavel_Error");
						}
						return res.ErrorMessage;
					}
				}
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return "";
		}

		public static void DownloadFileAsync(string baseUrl, string fileName, string accessPwd, string localName, bool isRaw, EventHandler handler = null, EventHandler progressHandler = null, bool replace = false, object sender = null)
		{
			// Progress percent is CurrentSize * 100 / imageSize. With the starting 100000, writing
			// 50000 bytes reports "50". The completion callback later assigns ContentLength.
			long imageSize = 100000L;
			if (!replace)
			{
				// Without replace, a taken name gets a number added to the original stem, not to
				// the last try. For example, img.jpg becomes img1.jpg, then img2.jpg, until a free
				// name is found.
				string freeName = localName;
				int number = 1;
				while (File.Exists(freeName))
				{
					freeName = Path.GetFileNameWithoutExtension(localName) + number.ToString() + Path.GetExtension(localName);
					freeName = Path.Combine(Path.GetDirectoryName(localName), freeName);
					number++;
				}
				localName = freeName;
			}
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("image/" + fileName);
			if (isRaw)
			{
				restRequest = new RestRequest("raw/" + fileName);
			}
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			bool downloadSuccess = true;
			bool noPermission = false;
			// RestSharp hands the response body to this writer, which streams it straight to disk
			// instead of into memory. Its outcome flags are read later by the completion callback.
			restRequest.ResponseWriter = delegate(Stream responseStream)
			{
				try
				{
					using (HikFileStream writer = new HikFileStream(localName))
					{
						writer.Progress += delegate(object w, EventArgs e)
						{
							ProgressArgs progressArgs = new ProgressArgs();
							progressArgs.Progress = (writer.CurrentSize * 100L / imageSize).ToString();
							if (progressHandler != null)
							{
								progressHandler(sender, progressArgs);
							}
						};
						responseStream.CopyTo(writer);
					}
					// A file under 36 bytes is deleted and counted as a failed download.
					if (File.Exists(localName) && new FileInfo(localName).Length < 36L)
					{
						File.Delete(localName);
						downloadSuccess = false;
					}
				}
				catch (UnauthorizedAccessException)
				{
					noPermission = true;
					downloadSuccess = false;
				}
				catch (Exception)
				{
					downloadSuccess = false;
				}
			};
			restRequest.Method = Method.GET;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("image");
				imageSize = res.ContentLength;
				// Success needs both an HTTP 200 and a writer that finished without error. The
				// handler always gets a null sender, not the sender argument.
				if (res.StatusCode == HttpStatusCode.OK && downloadSuccess)
				{
					msgArgs.Result = true;
				}
				else
				{
					msgArgs.Result = false;
					if (noPermission)
					{
						msgArgs.Msg = "noPermission";
					}
				}
				if (handler == null)
				{
					return;
				}
				handler(null, msgArgs);
			});
		}

		/// <summary>
		/// POSTs tether/start and puts a localized success or failure text in Msg.
		/// </summary>
		public static void StartTetherCaptureAsync(string baseUrl, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("tether/start");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.POST;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("tether/start");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					msgArgs.Result = true;
					msgArgs.Msg = Lauguage.getResource().GetString("Rest_Start_Auto_View_Mode");
				}
				else
				{
					msgArgs.Msg = Lauguage.getResource().GetString("Rest_Start_Auto_View_Mode_Error");
				}
				if (handler == null)
				{
					return;
				}
				handler(null, msgArgs);
			});
		}

		/// <summary>
		/// state becomes the last path segment. On anything but a 200, Result stays false and Msg
		/// stays null.
		/// </summary>
		public static void SetBrowseModeAsync(string baseUrl, string state, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("browsemode/" + state);
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.POST;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("browsemode");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					msgArgs.Result = true;
				}
				if (handler == null)
				{
					return;
				}
				handler(null, msgArgs);
			});
		}

		public static void SetSSDPAsync(string baseUrl, string state, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("ssdp/" + state);
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.POST;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("ssdp");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					msgArgs.Result = true;
				}
				if (handler == null)
				{
					return;
				}
				handler(null, msgArgs);
			});
		}

		/// <summary>
		/// Uses a 3000 ms client timeout. Instead of MsgArgs, the handler's sender argument carries
		/// the outcome: the baseUrl on a 200, or the string "error" otherwise, with null event args
		/// in both cases.
		/// </summary>
		public static void GetInfoASync(string baseUrl, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("info");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.GET;
			restClient.Timeout = 3000;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				if (handler != null)
				{
					if (res.StatusCode == HttpStatusCode.OK)
					{
						handler(baseUrl, null);
						return;
					}
					handler("error", null);
				}
			});
		}

		/// <summary>
		/// Blocks on the shared semaphore, so at most three downloads run at once, and releases it
		/// before every return or rethrow. Returns true only when the body is at least 512 bytes
		/// and the file is written.
		/// </summary>
		public static bool HttpDownloadImage(string baseUrl, string srcName, string destName, string accessPwd, object sender, EventHandler progressHandler, EventHandler completeHandler)
		{
			RestApis.semaphore.WaitOne();
			Uri uri = new Uri(baseUrl + "/raw/" + srcName);
			HttpWebResponse httpWebResponse = null;
			MemoryStream memoryStream = new MemoryStream();
			RestApis.ForceCanonicalPathAndQuery(uri);
			int attempt = 0;
			// Up to three tries, each failed one followed by a one-second sleep. On success,
			// attempt is set to 3 to leave the loop. After the third failure, completeHandler gets
			// Result false and srcName, and the method returns false.
			while (attempt <3 )
			{
				try
				{
					HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
					httpWebRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
					httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					attempt = 3;
				}
				catch (Exception)
				{
					attempt++;
					Thread.Sleep(1000);
					if (attempt == 3)
					{
						RestApis.semaphore.Release();
						if (completeHandler != null)
						{
							MsgArgs msgArgs = new MsgArgs("");
							msgArgs.Result = false;
							msgArgs.Msg = srcName;
							completeHandler(sender, msgArgs);
						}
						return false;
					}
				}
			}
			// GetResponse throws for most error statuses, so this check only sees non-OK responses
			// that did not throw.
			if (httpWebResponse.StatusCode != HttpStatusCode.OK)
			{
				if (completeHandler != null)
				{
					MsgArgs msgArgs = new MsgArgs("");
					msgArgs.Result = false;
					msgArgs.Msg = srcName;
					completeHandler(sender, msgArgs);
				}
				RestApis.semaphore.Release();
				return false;
			}
			BinaryReader binaryReader = new BinaryReader(httpWebResponse.GetResponseStream());
			int bufferSize = 1024;
			byte[] buffer = new byte[bufferSize];
			long contentLength = httpWebResponse.ContentLength;
			long received = 0L;
			try
			{
				for (;;)
				{
					// Reads 1024-byte blocks into memory. The percentage is received * 100 /
					// contentLength, so 2048 of 8192 bytes reports "25".
					int read = binaryReader.Read(buffer, 0, bufferSize);
					if (read == 0)
					{
						// Mono ends the stream without an error when the box breaks off.
						if (contentLength > 0L && received < contentLength)
						{
							throw new EndOfStreamException();
						}
						break;
					}
					memoryStream.Write(buffer, 0, read);
					received += read;
					if (progressHandler != null)
					{
						ProgressArgs progressArgs = new ProgressArgs();
						progressArgs.Progress = (received * 100L / contentLength).ToString();
						progressHandler(sender, progressArgs);
					}
				}
			}
			catch (Exception)
			{
				RestApis.semaphore.Release();
				throw;
			}
			// A final "100" is sent even when the last block already reported it.
			if (progressHandler != null)
			{
				ProgressArgs progressArgs = new ProgressArgs();
				progressArgs.Progress = "100";
				progressHandler(sender, progressArgs);
			}
			// Success is reported here, before the 512-byte check and the file write. Either of
			// those can still make the method return false, and a failed write sends a second
			// report with Result false.
			if (completeHandler != null)
			{
				MsgArgs msgArgs = new MsgArgs("");
				msgArgs.Result = true;
				msgArgs.Msg = srcName;
				completeHandler(sender, msgArgs);
			}
			if (memoryStream.Length < 512L)
			{
				RestApis.semaphore.Release();
				return false;
			}
			try
			{
				// Writing to a .tmp name and then moving it means destName only appears once
				// complete. File.Move throws if destName already exists, which lands in the catch
				// below and returns false.
				FileStream fileStream = File.Create(destName + ".tmp");
				fileStream.Write(memoryStream.ToArray(), 0, (int)memoryStream.Length);
				fileStream.Close();
				File.Move(destName + ".tmp", destName);
			}
			catch (Exception)
			{
				if (completeHandler != null)
				{
					MsgArgs msgArgs = new MsgArgs("");
					msgArgs.Result = false;
					msgArgs.Msg = srcName;
					completeHandler(sender, msgArgs);
				}
				RestApis.semaphore.Release();
				return false;
			}
			RestApis.semaphore.Release();
			return true;
		}

		/// <summary>
		/// Sends takepic/false and waits, ignoring the response.
		/// </summary>
		public static void TakePic(string baseUrl, string pwd)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("takepic/false");
			restRequest.Credentials = new NetworkCredential("QuadaVel", pwd);
			restClient.Execute(restRequest);
		}

		public static void TakePicAsync(string baseUrl, string pwd, EventHandler handler = null, object sender = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("takepic/false");
			restRequest.Credentials = new NetworkCredential("QuadaVel", pwd);
			// Expect100Continue is a process-wide ServicePointManager setting, so turning it off
			// here affects every later request in the app.
			restClient.Proxy = null;
			ServicePointManager.Expect100Continue = false;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("takepic/false");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					msgArgs.Result = true;
					msgArgs.Msg = Lauguage.getResource().GetString("Rest_Capture_Successful");
				}
				else
				{
					msgArgs.Result = false;
					msgArgs.Msg = Lauguage.getResource().GetString("Rest_Capture_Failed");
				}
				if (handler == null)
				{
					return;
				}
				handler(sender, msgArgs);
			});
		}

		/// <summary>
		/// Reads PathAndQuery first, then uses reflection to clear bits 0x30 in the private Uri
		/// field m_Flags. If the runtime has no such field, GetField returns null and the call
		/// throws.
		/// </summary>
		private static void ForceCanonicalPathAndQuery(Uri uri)
		{
			string pathAndQuery = uri.PathAndQuery;
			ulong flags = (ulong)typeof(Uri).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(uri);
			flags &= ~0x30UL;
			typeof(Uri).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(uri, flags);
		}

		public static void GetNewImagesListAsync(string baseUrl, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("newimages");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.GET;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				// On a 200, the body must be a JSON array of files. Otherwise Msg gets the text
				// from GetMsgFromReponse.
				FileListArgs fileListArgs = new FileListArgs("newimages");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					fileListArgs.Result = true;
					fileListArgs.Files = JArray.Parse(res.Content);
				}
				else
				{
					fileListArgs.Result = false;
					fileListArgs.Msg = RestApis.GetMsgFromReponse(res, "");
				}
				if (handler == null)
				{
					return;
				}
				handler(null, fileListArgs);
			});
		}

		/// <summary>
		/// Returns the "status" field of tethertimer and stores the parsed object in result. On a
		/// non-200 the result is left untouched and "". A parse failure or missing field sets
		/// Result false with the exception text.
		/// </summary>
		public static string GetTimerStatusSync(ApiResult result, string baseurl, string accessPwd)
		{
			RestClient restClient = new RestClient(baseurl);
			RestRequest restRequest = new RestRequest("tethertimer");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			IRestResponse restResponse = restClient.Get(restRequest);
			if (restResponse.StatusCode == HttpStatusCode.OK)
			{
				try
				{
					JObject jobject = JObject.Parse(restResponse.Content);
					result.Object = jobject;
					result.Result = true;
					return jobject["status"].ToString();
				}
				catch (Exception ex)
				{
					result.Result = false;
					result.Msg = ex.Message;
				}
			}
			return "";
		}

		/// <summary>
		/// Waits up to 20000 ms. On a 200, result.Object gets the parsed body. A parse failure
		/// gives the exception text, and any other status gives the text from GetMsgFromReponse.
		/// </summary>
		public static void GetConfigValueSync(string baseUrl, string accessPwd, string configName, ApiResult result)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("configvalue\\" + configName);
			restRequest.Timeout = 20000;
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			IRestResponse restResponse = restClient.Execute(restRequest);
			if (restResponse.StatusCode == HttpStatusCode.OK)
			{
				try
				{
					result.Result = true;
					result.Object = JObject.Parse(restResponse.Content);
					return;
				}
				catch (Exception ex)
				{
					result.Result = false;
					result.Msg = ex.Message;
					return;
				}
			}
			result.Result = false;
			result.Msg = RestApis.GetMsgFromReponse(restResponse, "");
		}

		public static void SetConfigValueSync(string baseUrl, string accessPwd, string name, string value, ApiResult result)
		{
			RestClient restClient = new RestClient(baseUrl);
			RestRequest restRequest = new RestRequest("setconfigvalue");
			restRequest.Method = Method.PUT;
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			// The JSON body is built by joining strings, so name and value go in exactly as
			// passed.
			string text = "{\"name\":\"" + name + "\",\"value\":\"" + value + "\"}";
			restRequest.AddParameter("application/json", text, ParameterType.RequestBody);
			IRestResponse restResponse = restClient.Execute(restRequest);
			// For autofocusdrive the response is not examined, and result keeps whatever it held
			// before. For other names, only a 200 sets Result true, and a failure leaves result
			// unchanged.
			if (name == "autofocusdrive")
			{
				return;
			}
			if (restResponse.StatusCode == HttpStatusCode.OK)
			{
				result.Result = true;
			}
		}

		/// <summary>
		/// On a 200, Object holds the parsed network JSON. Otherwise Msg carries the text from
		/// GetMsgFromReponse.
		/// </summary>
		public static void GetNetworkASync(string baseurl, string accessPwd, EventHandler handler = null)
		{
			RestClient restClient = new RestClient(baseurl);
			RestRequest restRequest = new RestRequest("network");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			restRequest.Method = Method.GET;
			restClient.ExecuteAsync(restRequest, delegate(IRestResponse res)
			{
				MsgArgs msgArgs = new MsgArgs("network");
				if (res.StatusCode == HttpStatusCode.OK)
				{
					msgArgs.Result = true;
					msgArgs.Object = JObject.Parse(res.Content);
				}
				else
				{
					msgArgs.Result = false;
					msgArgs.Msg = RestApis.GetMsgFromReponse(res, "");
				}
				if (handler == null)
				{
					return;
				}
				handler(null, msgArgs);
			});
		}

		/// <summary>
		/// Returns the "model" field of the camera JSON, with the whole object kept in result.
		/// Every failure path returns "" and sets Result false with a message.
		/// </summary>
		public static string GetCameraModeSync(ApiResult result, string baseurl, string accessPwd)
		{
			RestClient restClient = new RestClient(baseurl);
			RestRequest restRequest = new RestRequest("camera");
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			IRestResponse restResponse = restClient.Get(restRequest);
			if (restResponse.StatusCode == HttpStatusCode.OK)
			{
				try
				{
					JObject jobject = JObject.Parse(restResponse.Content);
					result.Object = jobject;
					result.Result = true;
					return jobject["model"].ToString();
				}
				catch (Exception ex)
				{
					result.Result = false;
					result.Msg = ex.Message;
				}
			}
			else
			{
				result.Result = false;
				result.Msg = RestApis.GetMsgFromReponse(restResponse, "");
			}
			return "";
		}

		public static void GetSubConfigSync(string baseurl, string accessPwd, ApiResult result)
		{
			RestClient restClient = new RestClient(baseurl);
			RestRequest restRequest = new RestRequest("subconfig");
			restRequest.Method = Method.GET;
			restRequest.Credentials = new NetworkCredential("QuadaVel", accessPwd);
			IRestResponse restResponse = restClient.Execute(restRequest);
			// If the body does not parse, Msg gets the status name, so a bad body on a 200 reads
			// as "OK".
			if (restResponse.StatusCode == HttpStatusCode.OK)
			{
				try
				{
					result.Result = true;
					result.Object = JObject.Parse(restResponse.Content);
				}
				catch
				{
					result.Result = false;
					result.Msg = restResponse.StatusCode.ToString();
				}
			}
			else
			{
				result.Result = false;
				result.Msg = "";
				// Only a 500 with a JSON "message" field fills Msg. Every other failure leaves it
				// empty.
				if (restResponse.StatusCode == HttpStatusCode.InternalServerError)
				{
					try
					{
						result.Msg = JObject.Parse(restResponse.Content)["message"].ToString();
					}
					catch
					{
					}
				}
			}
		}

		private static object lockObj = new object();

		/// <summary>
		/// Created with 3 free slots and a maximum count of 10. HttpDownloadImage takes one slot
		/// per call, limiting downloads to three at once.
		/// </summary>
		public static Semaphore semaphore = new Semaphore(3, 10);
	}
}
