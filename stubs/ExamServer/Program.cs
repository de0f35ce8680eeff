// Stand-in for the exam platform server (HTTP, 127.0.0.1): login, paper download, kept answers, upload,
// login check, face check, code judge, container service, update list, and a page for any outside host
// asked through it as a proxy. It answers from Data/*.json and from what clients sent (kept in state.json).
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ExamServer
{
    /// <summary>
    /// 考试平台服务端替身：dotnet run --project stubs/ExamServer -- [port] [plain]
    /// </summary>
    public static class Program
    {
        private static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "Data");
        private static readonly DateTime Started = DateTime.Now;
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("YOUR_AES_IV_16BY");
        private static readonly Dictionary<string, Container> Containers = new Dictionary<string, Container>();
        private static readonly object Sync = new object();
        private static int port = 8090;
        private static bool encrypt = true;
        private static string statePath;
        private static JsonArray examinees, exams;
        private static JsonObject papers, state;

        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                port = int.Parse(args[0]);
            }
            encrypt = !(args.Length > 1 && args[1] == "plain");
            examinees = Load("examinees.json")["Examinees"].AsArray();
            exams = Load("exams.json")["Exams"].AsArray();
            papers = Load("papers.json").AsObject();
            string stateDir = Environment.GetEnvironmentVariable("EXAMSERVER_STATE");
            statePath = Path.Combine(string.IsNullOrEmpty(stateDir) ? AppContext.BaseDirectory : stateDir, "state.json");
            state = File.Exists(statePath) ? JsonNode.Parse(File.ReadAllText(statePath)).AsObject()
                : new JsonObject { ["Logins"] = new JsonObject(), ["Exams"] = new JsonObject() };

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("ExamServer on http://127.0.0.1:" + port + "/ (" + (encrypt ? "encrypted" : "plain") + "), state " + statePath);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private static JsonNode Load(string name)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(DataDir, name)), null,
                new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
        }

        /// <summary>
        /// 读一个 HTTP/1.1 请求并回复（Connection: close）
        /// </summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream ns = client.GetStream();
                    BufferedStream input = new BufferedStream(ns);
                    List<byte> head = new List<byte>();
                    while (head.Count < 4 || head[^1] != '\n' || head[^2] != '\r' || head[^3] != '\n' || head[^4] != '\r')
                    {
                        int b = input.ReadByte();
                        if (b < 0)
                        {
                            return;
                        }
                        head.Add((byte)b);
                    }
                    string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
                    string[] first = lines[0].Split(' ');
                    string method = first[0].ToUpperInvariant(), target = first[1];
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string line in lines.Skip(1).Where(l => l.Contains(':')))
                    {
                        headers[line.Substring(0, line.IndexOf(':')).Trim()] = line.Substring(line.IndexOf(':') + 1).Trim();
                    }
                    byte[] body = new byte[headers.TryGetValue("Content-Length", out string len) ? int.Parse(len) : 0];
                    if (body.Length > 0 && headers.TryGetValue("Expect", out string expect) && expect.StartsWith("100"))
                    {
                        ns.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    }
                    input.ReadExactly(body);

                    if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        Uri uri = new Uri(target);
                        if (uri.Host != "127.0.0.1" && uri.Host != "localhost")
                        {
                            Console.WriteLine(method + " " + target + " (proxy)");
                            Send(ns, 200, "text/html", "<html><head><title>" + uri.Host + "</title></head><body>" + uri.Host + "</body></html>");
                            return;
                        }
                        target = uri.PathAndQuery;
                    }
                    string path = target.Split('?')[0];
                    Dictionary<string, string> query = Parse(target.Contains('?') ? target.Substring(target.IndexOf('?') + 1) : "");
                    Dictionary<string, string> form = Parse(Encoding.UTF8.GetString(body));
                    string ip = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                    Console.WriteLine(method + " " + target + " from " + ip);

                    JsonObject reply;
                    if (path == "/UpdateList.xml")
                    {
                        Send(ns, 200, "text/xml", File.ReadAllText(Path.Combine(DataDir, "UpdateList.xml")).Replace("{PORT}", port.ToString()));
                        return;
                    }
                    else if (path == "/Run")
                    {
                        reply = Run(form);
                    }
                    else
                    {
                        lock (Sync)
                        {
                            reply = Route(method, path, query, form, ip);
                        }
                    }
                    if (reply == null)
                    {
                        Send(ns, 404, "text/plain", "Not Found");
                    }
                    else
                    {
                        Send(ns, 200, "application/json", reply.ToJsonString(Json));
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
            }
        }

        private static void Send(Stream s, int code, string type, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + code + (code == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type
                + "; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
            s.Write(body);
        }

        private static Dictionary<string, string> Parse(string s)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                d[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return d;
        }

        private static string Get(this Dictionary<string, string> d, string key)
        {
            return d.TryGetValue(key, out string v) ? v : "";
        }

        private static JsonObject Reply(bool status, string memo = null)
        {
            return new JsonObject { ["Status"] = status, ["Memo"] = memo, ["IPCheck"] = true };
        }

        private static JsonObject Route(string method, string path, Dictionary<string, string> query, Dictionary<string, string> form, string ip)
        {
            switch (path)
            {
                case "/Client/User/Login":
                    return Login(form.Get("UserIdCertificates"), ip);
                case "/Client/Pager/DownLoad":
                    return DownLoad(form.Get("ID"));
                case "/Client/Pager/Distribution":
                    if (method == "GET")
                    {
                        return GetDistribution(query.Get("ID"));
                    }
                    return form.ContainsKey("DistributionList") ? SetDistribution(form.Get("ID"), form.Get("DistributionList"))
                        : SetOption(form.Get("ID"), form.Get("QuestionID"), WebUtility.UrlDecode(form.Get("Choice")), form.Get("UserIdCertificates"), ip);
                case "/Client/Pager/UpLoad":
                    return UpLoad(form.Get("ID"), form.Get("Data"));
                case "/Check":
                    return FindExaminee(form.Get("UserIdCertificates")) == null ? Reply(false, "考生不存在") : Reply(true);
                case "/Common/User/Verification":
                    return Verification(query.Get("ID"));
                case "/Create":
                    return Create(form.Get("ExamID"));
                case "/Remove":
                case "/Restart":
                    return RemoveOrRestart(path == "/Restart", form.Get("ShortID"));
                default:
                    return null;
            }
        }

        private static JsonObject FindExaminee(string id)
        {
            return examinees.Select(e => e.AsObject()).FirstOrDefault(e => (string)e["UserIdCertificates"] == id);
        }

        private static JsonObject FindExam(string id)
        {
            return exams.Select(e => e.AsObject()).FirstOrDefault(e => e["ID"].ToString() == id);
        }

        /// <summary>
        /// 考试的保存状态：抽到的试题、作答、首次下载时间、上传的成绩
        /// </summary>
        private static JsonObject ExamState(string id)
        {
            JsonObject all = state["Exams"].AsObject();
            if (all[id] == null)
            {
                all[id] = new JsonObject { ["Drawn"] = new JsonArray(), ["Answers"] = new JsonObject() };
            }
            return all[id].AsObject();
        }

        private static void Save()
        {
            File.WriteAllText(statePath, state.ToJsonString(new JsonSerializerOptions(Json) { WriteIndented = true }));
        }

        private static string Pack(string text)
        {
            if (!encrypt)
            {
                return text;
            }
            using Aes aes = Aes.Create();
            aes.Key = Key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), IV, PaddingMode.PKCS7));
        }

        private static string Unpack(string text)
        {
            try
            {
                using Aes aes = Aes.Create();
                aes.Key = Key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), IV, PaddingMode.PKCS7));
            }
            catch (Exception)
            {
                return text;
            }
        }

        /// <summary>
        /// 预约时间 = 服务启动时间 + 分钟数；一天以内的落在启动当天
        /// </summary>
        private static DateTime AppointTime(int minutes)
        {
            DateTime t = Started.AddMinutes(minutes);
            if (Math.Abs(minutes) < 1440)
            {
                t = t < Started.Date ? Started.Date : t >= Started.Date.AddDays(1) ? Started.Date.AddDays(1).AddSeconds(-1) : t;
            }
            return t;
        }

        private static JsonObject Login(string id, string ip)
        {
            JsonObject user = FindExaminee(id);
            if (user == null)
            {
                return Reply(false, "考生不存在");
            }
            state["Logins"][id] = ip;
            Save();
            JsonArray list = new JsonArray();
            List<string> done = new List<string>();
            foreach (JsonObject exam in exams.Select(e => e.AsObject()).Where(e => (string)e["UserIdCertificates"] == id))
            {
                JsonObject e = exam.DeepClone().AsObject();
                DateTime t = AppointTime((int)e["StartMinutes"]);
                e.Remove("StartMinutes");
                e.Remove("PaperID");
                e["ExamAppionDate"] = t.ToString("yyyy-MM-dd");
                e["ExamAppionTime"] = t.ToString("HH:mm:ss");
                foreach (string key in new[] { "UserID", "UserTrueName", "FirstName", "LastName" })
                {
                    e[key] = user[key].DeepClone();
                }
                list.Add(e);
                if (state["Exams"][e["ID"].ToString()]?["PostData"] != null)
                {
                    done.Add(e["ID"].ToString());
                }
            }
            JsonObject r = Reply(true);
            r["Data"] = Pack(list.ToJsonString(Json));
            r["Success"] = done.Count > 0 ? string.Join(",", done) : null;
            return r;
        }

        private static JsonObject DownLoad(string id)
        {
            JsonObject exam = FindExam(id);
            if (exam == null)
            {
                return Reply(false, "考试不存在");
            }
            JsonNode paper = papers[(string)exam["PaperID"]].DeepClone();
            Flatten(paper);
            JsonObject st = ExamState(id);
            if (st["FirstDownload"] == null)
            {
                st["FirstDownload"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                Save();
            }
            JsonObject r = Reply(true);
            r["Data"] = Pack(paper.ToJsonString(Json));
            return r;
        }

        /// <summary>
        /// 数据文件中以数组书写的 QuestionAnswer、PagerRule 按客户端所读转为 JSON 文本
        /// </summary>
        private static void Flatten(JsonNode node)
        {
            if (node is JsonArray a)
            {
                a.ToList().ForEach(Flatten);
            }
            else if (node is JsonObject o)
            {
                foreach (string key in o.Select(p => p.Key).ToList())
                {
                    if ((key == "QuestionAnswer" || key == "PagerRule") && o[key] is JsonArray)
                    {
                        o[key] = o[key].ToJsonString(Json);
                    }
                    else
                    {
                        Flatten(o[key]);
                    }
                }
            }
        }

        private static JsonObject GetDistribution(string id)
        {
            JsonNode st = state["Exams"][id];
            JsonArray list = new JsonArray();
            foreach (JsonNode q in st?["Drawn"]?.AsArray() ?? new JsonArray())
            {
                list.Add(new JsonObject { ["QuestionID"] = q.ToString(), ["Choice"] = st["Answers"][q.ToString()]?.ToString() ?? "" });
            }
            JsonObject r = Reply(list.Count > 0, list.Count > 0 ? null : "无保存的作答");
            r["List"] = list.Count > 0 ? list : null;
            r["StartTime"] = st?["FirstDownload"]?.DeepClone();
            return r;
        }

        private static JsonObject SetDistribution(string id, string ids)
        {
            if (FindExam(id) == null)
            {
                return Reply(false, "考试不存在");
            }
            ExamState(id)["Drawn"] = new JsonArray(ids.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(s => (JsonNode)s).ToArray());
            Save();
            return Reply(true);
        }

        private static JsonObject SetOption(string id, string questionID, string choice, string user, string ip)
        {
            if (FindExam(id) == null)
            {
                return Reply(false, "考试不存在");
            }
            ExamState(id)["Answers"][questionID] = choice;
            Save();
            JsonObject r = Reply(true);
            string loginIP = state["Logins"][user]?.ToString();
            r["IPCheck"] = loginIP == null || loginIP == ip;
            return r;
        }

        private static JsonObject UpLoad(string id, string data)
        {
            JsonNode post;
            try
            {
                post = JsonNode.Parse(encrypt ? Unpack(data) : data);
            }
            catch (Exception)
            {
                return Reply(false, "成绩数据无法读取");
            }
            if (FindExam(id) == null || post == null)
            {
                return Reply(false, "考试不存在");
            }
            ExamState(id)["PostData"] = post;
            ExamState(id)["UploadTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            Save();
            return Reply(true);
        }

        private static JsonObject Verification(string id)
        {
            JsonObject exam = FindExam(id);
            JsonObject user = exam == null ? null : FindExaminee((string)exam["UserIdCertificates"]);
            if (user == null)
            {
                return Reply(false, "考试不存在");
            }
            return (bool)user["FacePass"] ? Reply(true) : Reply(false, (string)user["FaceMemo"]);
        }

        /// <summary>
        /// 判题替身：以 python3 运行提交的代码，返回标准输出
        /// </summary>
        private static JsonObject Run(Dictionary<string, string> form)
        {
            if (!form.Get("Language").ToLowerInvariant().Contains("python"))
            {
                return Reply(false, "不支持的语言：" + form.Get("Language"));
            }
            string file = Path.Combine(Path.GetTempPath(), "examserver_" + Guid.NewGuid().ToString("N") + ".py");
            File.WriteAllText(file, form.Get("Code"));
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("python3", new[] { file }) { RedirectStandardOutput = true, RedirectStandardInput = true };
                using Process p = Process.Start(psi);
                p.StandardInput.Close();
                Task<string> output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(10000))
                {
                    p.Kill(true);
                    return Reply(false, "运行超时");
                }
                JsonObject r = Reply(true);
                r["Result"] = output.Result;
                return r;
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// 容器替身：127.0.0.1 上的一个端口，接受 TCP 连接并回显
        /// </summary>
        private sealed class Container
        {
            public TcpListener Listener;
            public List<TcpClient> Clients = new List<TcpClient>();

            public Container(int port)
            {
                Listener = new TcpListener(IPAddress.Loopback, port);
                Listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                Listener.Start();
                new Thread(Accept) { IsBackground = true }.Start();
            }

            public int Port => ((IPEndPoint)Listener.LocalEndpoint).Port;

            private void Accept()
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = Listener.AcceptTcpClient();
                        lock (Clients)
                        {
                            Clients.Add(c);
                        }
                        new Thread(() => Echo(c)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                }
            }

            private static void Echo(TcpClient c)
            {
                try
                {
                    NetworkStream s = c.GetStream();
                    byte[] buf = new byte[4096];
                    int n;
                    while ((n = s.Read(buf)) > 0)
                    {
                        s.Write(buf, 0, n);
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Close()
            {
                Listener.Stop();
                lock (Clients)
                {
                    Clients.ForEach(c => c.Close());
                }
            }
        }

        private static JsonObject Create(string examID)
        {
            Container c = new Container(0);
            string shortID = Guid.NewGuid().ToString("N").Substring(0, 12);
            Containers[shortID] = c;
            JsonObject r = Reply(true);
            r["ShortID"] = shortID;
            r["ExamID"] = examID;
            r["ServerIP"] = "127.0.0.1";
            r["ServerPort"] = c.Port.ToString();
            return r;
        }

        private static JsonObject RemoveOrRestart(bool restart, string shortID)
        {
            if (!Containers.TryGetValue(shortID, out Container c))
            {
                return Reply(false, "容器不存在：" + shortID);
            }
            int port = c.Port;
            c.Close();
            Containers.Remove(shortID);
            JsonObject r = Reply(true);
            if (restart)
            {
                Containers[shortID] = new Container(port);
                r["Data"] = shortID;
                r["ShortID"] = shortID;
                r["ServerIP"] = "127.0.0.1";
                r["ServerPort"] = port.ToString();
            }
            return r;
        }
    }
}
