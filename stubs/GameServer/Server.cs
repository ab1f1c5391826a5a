/*
 * Stand-in for the game's server: answers the scripts' user_c requests (initGame, checkReset,
 * resetRank, getAward) from a Settings object, over HttpListener on a loopback port. A request is
 * a JSON object posted to the root with "controller" and "action" and the caller's own keys; the
 * reply is {"status":0,"data":{...}}, or {"status":1,"error":"text"} for a wrong request or code.
 * All state stays in memory: the settings' resetDevices, and which device used which code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class Server
    {
        public const string UnknownCode = "兑换码不存在";
        public const string UsedCode = "兑换码已使用";

        public Settings Settings;

        private HttpListener listener;
        private Thread thread;
        private readonly object gate = new object();
        private readonly HashSet<string> usedCodes = new HashSet<string>();

        public Server() : this(Settings.Load())
        {
        }

        public Server(Settings settings)
        {
            Settings = settings;
        }

        /// <summary>
        /// The address the scripts' NetWorkManager.ServerUrl takes, once started.
        /// </summary>
        public string Url { get; private set; }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start(int port)
        {
            Url = "http://localhost:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            thread.Join();
            listener = null;
            thread = null;
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop closed the listener.
                    return;
                }

                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                byte[] reply = Encoding.UTF8.GetBytes(Handle(body));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Answers one request body with the reply's JSON.
        /// </summary>
        public string Handle(string body)
        {
            JsonData request;
            try
            {
                request = JsonMapper.ToObject(body);
            }
            catch (Exception ex)
            {
                return Error("bad request: " + ex.Message);
            }
            if (!request.IsObject)
            {
                return Error("bad request: not an object");
            }

            string controller = Text(request, "controller");
            string action = Text(request, "action");
            if (controller != "user_c")
            {
                return Error("unknown controller: " + controller);
            }

            lock (gate)
            {
                switch (action)
                {
                    case "initGame":
                        return InitGame();
                    case "checkReset":
                        return CheckReset(Text(request, "simDeviceKey"));
                    case "resetRank":
                        return ResetRank(Text(request, "simDeviceKey"));
                    case "getAward":
                        return GetAward(Text(request, "code"), Text(request, "simDeviceKey"));
                    default:
                        return Error("unknown action: " + action);
                }
            }
        }

        private string InitGame()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("adRateInfoChange", Settings.adRateInfoChange);
            data.Add("newYearActiveChange", Settings.newYearActiveChange);
            data.Add("activeSwitchChange", Settings.activeSwitchChange);
            return Ok(data);
        }

        /// <summary>
        /// The state every checkReset and resetRank reply carries; ClearNativeScore reads the
        /// notice, crack flag and new-year parts of each reply without null checks.
        /// </summary>
        private Dictionary<string, object> State(int isReset, Notice notice)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("resetChange", new Dictionary<string, int> { { "isReset", isReset } });
            data.Add("activeSwitchChange", Settings.activeSwitchChange);
            data.Add("checkCrackInfoChange", Settings.checkCrackInfoChange ?? new CrackInfo());
            data.Add("noticeChange", notice ?? new Notice());
            data.Add("newYearActiveChange", Settings.newYearActiveChange ?? new NewYear());
            return data;
        }

        private string CheckReset(string device)
        {
            bool reset = Settings.resetDevices.Contains(device);
            Dictionary<string, object> data = State(reset ? 1 : 0, Settings.noticeChange);
            if (!reset)
            {
                data.Add("rankAwardChange", Settings.rankAwardChange);
            }
            return Ok(data);
        }

        /// <summary>
        /// The client has zeroed its scores: the device is no longer to be reset. The reply
        /// repeats the state without the notice and the rank award, which checkReset gave.
        /// </summary>
        private string ResetRank(string device)
        {
            Settings.resetDevices.RemoveAll(d => d == device);
            return Ok(State(0, null));
        }

        private string GetAward(string code, string device)
        {
            Award award = Settings.awards.Find(a => a.code == code);
            if (string.IsNullOrEmpty(code) || award == null)
            {
                return Error(UnknownCode);
            }
            if (!usedCodes.Add(code + "\n" + device))
            {
                return Error(UsedCode);
            }
            Dictionary<string, object> change = new Dictionary<string, object>();
            change.Add("money", award.money);
            change.Add("fragment", award.fragment);
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("awardChange", change);
            return Ok(data);
        }

        private static string Text(JsonData request, string key)
        {
            if (!request.ContainsKey(key) || request[key] == null)
            {
                return "";
            }
            return request[key].ToString();
        }

        private static string Ok(object data)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply.Add("status", 0);
            reply.Add("data", data);
            return JsonMapper.ToJson(reply);
        }

        private static string Error(string text)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply.Add("status", 1);
            reply.Add("error", text);
            return JsonMapper.ToJson(reply);
        }
    }
}
