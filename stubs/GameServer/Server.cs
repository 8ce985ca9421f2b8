// Stand-in for the game's server: an HttpListener on the address in Url.json with an in-memory
// store, which may be kept in a file between runs. It answers every endpoint that the game's JALNEDOR classes call, in the shapes they parse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        sealed class UserRecord
        {
            public List<JObject> presents = new List<JObject>();
            public List<JObject> history = new List<JObject>();
            public bool incentiveTaken;
        }

        static readonly object Offer = new
        {
            id = 1,
            title = "新作のお知らせ",
            message = "新しいゲームをインストールしてコインをもらおう",
            textOk = "はい",
            textNg = "いいえ",
            incentiveType = 1,
            incentiveVolume = 100,
            url = "market://details?id=com.example.newgame"
        };

        readonly HttpListener listener = new HttpListener();
        Dictionary<string, UserRecord> users = new Dictionary<string, UserRecord>();
        string storePath;
        readonly HashSet<string> transactions = new HashSet<string>();
        int nextPresentId = 1;

        readonly List<KeyValuePair<string, Dictionary<string, string>>> received = new List<KeyValuePair<string, Dictionary<string, string>>>();

        /// <summary>The form fields of every post to a path since the last ClearPosts, in the order they came.</summary>
        public List<Dictionary<string, string>> Posts(string path)
        {
            lock (users) return received.Where(r => r.Key == path).Select(r => r.Value).ToList();
        }

        public void ClearPosts()
        {
            lock (users) received.Clear();
        }

        public string Address { get; private set; }

        /// <summary>The default environment's address in Url.json beside the program.</summary>
        public static string ConfiguredAddress()
        {
            var url = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Url.json")));
            return (string)url["_default"]["_android"]["_production"];
        }

        /// <summary>With a store path, the users are read from that file and written back on Dispose.</summary>
        public static Server Start(string address = null, string storePath = null)
        {
            var server = new Server { Address = (address ?? ConfiguredAddress()).TrimEnd('/'), storePath = storePath };
            if (storePath != null && File.Exists(storePath))
            {
                server.users = JsonConvert.DeserializeObject<Dictionary<string, UserRecord>>(File.ReadAllText(storePath));
                server.nextPresentId = server.users.Values.SelectMany(u => u.presents.Concat(u.history)).Select(p => (int)p["id"] + 1).DefaultIfEmpty(1).Max();
            }
            server.listener.Prefixes.Add(server.Address + "/");
            server.listener.Start();
            Task.Run(server.Serve);
            return server;
        }

        public void Dispose()
        {
            listener.Close();
            lock (users)
            {
                if (storePath != null) File.WriteAllText(storePath, JsonConvert.SerializeObject(users));
            }
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var form = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split('=', 2))
                    .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : string.Empty);
                int status;
                object answer;
                lock (users)
                {
                    received.Add(new KeyValuePair<string, Dictionary<string, string>>(context.Request.Url.AbsolutePath, form));
                    answer = Handle(context.Request.Url.AbsolutePath, form, out status);
                }
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        object Handle(string path, Dictionary<string, string> form, out int status)
        {
            status = 200;
            form.TryGetValue("generate_id", out var id);
            users.TryGetValue(id ?? string.Empty, out var user);
            switch (path)
            {
                case "/User/Register":
                    id = Guid.NewGuid().ToString("N").Substring(0, 16);
                    user = new UserRecord();
                    user.presents.Add(NewPresent("ようこそ！コインのプレゼント", 1, 100));
                    user.presents.Add(NewPresent("ようこそ！ポイントのプレゼント", 2, 50));
                    users[id] = user;
                    return new { user = new { generateId = id } };
                case "/User/Login":
                    if (user == null) break;
                    return new { user = new { generateId = id } };
                case "/Present/List":
                    if (user == null) break;
                    return new { presentList = user.presents };
                case "/Present/History":
                    if (user == null) break;
                    return new { presentList = user.history };
                case "/Present/Get":
                    if (user == null) break;
                    var ids = (form.TryGetValue("ids", out var list) ? list : string.Empty).Split(',');
                    var taken = user.presents.Where(p => ids.Contains((string)p["id"])).ToList();
                    user.presents.RemoveAll(taken.Contains);
                    user.history.AddRange(taken);
                    return new { presentList = taken };
                case "/Incentive/Default":
                    return new { incentive = user != null && user.incentiveTaken ? null : Offer };
                case "/Incentive/Last":
                    if (user == null) break;
                    user.incentiveTaken = true;
                    return new { result = 1 };
                case "/AndroidConsumable/":
                    return new { result = user != null && CheckReceipt(form) ? 1 : 0 };
                case "/Referrer/SendReferrerTypeUser":
                case "/FeedBack/Send":
                case "/GameHistory/InsertDiamondUse":
                case "/TableTennis3DUser/Send":
                    return new { result = 1 };
            }
            status = 404;
            return new { error = "unknown user or endpoint" };
        }

        JObject NewPresent(string description, int itemId, int count)
        {
            return JObject.FromObject(new { id = nextPresentId++, description, itemId, count, start = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }

        // A receipt counts once, when it names the posted product and transaction.
        bool CheckReceipt(Dictionary<string, string> form)
        {
            try
            {
                var receipt = JObject.Parse(form["receipt"]);
                return (string)receipt["Store"] == "GooglePlay"
                    && (string)receipt["ProductId"] == form["product_id"]
                    && (string)receipt["TransactionID"] == form["transaction_id"]
                    && transactions.Add(form["transaction_id"]);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
