// Stand-in for the XUS Download Service. Its catalog is the files of one folder: each file's id
// (rssid) is the MD5 of its content, its url names the file at this server's address (the client
// never fetches it), its metadata lists "size=<bytes>" and "ext=<extension>". While the folder does
// not exist the catalog is not ready.
// Paths: GET catalog?s=&f=&i=&u=&<metadata>  (all given filters must match)
//        POST download/{rssid regex} {"dest": folder}   GET|DELETE download/{id}
//        GET state[?force=true]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public sealed class DownloadService : IRoute
    {
        private const int Suspended = 0, Progress = 1, Finished = 2, Error = 3, Canceled = 4;

        private readonly string folder;
        private readonly int port;
        private readonly int bytesPerStep;
        private readonly ConcurrentDictionary<long, Transfer> transfers = new ConcurrentDictionary<long, Transfer>();
        private long lastId;
        private long catalogDownloadId = -1;
        private JObject cachedState;
        private int stateVersion;

        /// <param name="bytesPerStep">A download copies this many bytes every 10 ms.</param>
        public DownloadService(string folder, int port, int bytesPerStep = 1 << 20)
        {
            this.folder = Path.GetFullPath(folder);
            this.port = port;
            this.bytesPerStep = bytesPerStep;
        }

        private sealed class Transfer
        {
            public string Destination;
            public long Size;
            public long Done;
            public int State;
            public DateTime Started = DateTime.UtcNow;
        }

        public void Handle(HttpListenerContext context, string subPath)
        {
            var method = context.Request.HttpMethod;
            var query = context.Request.QueryString;
            if (subPath == "catalog" && method == "GET")
            {
                Catalog(context);
            }
            else if (subPath == "state" && method == "GET")
            {
                Json(context, 200, State(query["force"] == "true"));
            }
            else if (subPath.StartsWith("download/", StringComparison.Ordinal))
            {
                var argument = Uri.UnescapeDataString(subPath.Substring(9));
                if (method == "POST") Start(context, argument);
                else if (method == "GET") Information(context, argument);
                else if (method == "DELETE") Cancel(context, argument);
                else Fail(context, 400, "unsupported method");
            }
            else
            {
                Fail(context, 404, "unknown resource");
            }
        }

        private List<JObject> Items()
        {
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(file =>
            {
                string rssid;
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(file))
                {
                    rssid = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
                }

                var name = Path.GetFileName(file);
                return new JObject
                {
                    ["f"] = name,
                    ["i"] = rssid,
                    ["u"] = $"http://127.0.0.1:{port}/files/{Uri.EscapeDataString(name)}",
                    ["d"] = new JArray($"size={new FileInfo(file).Length}", $"ext={Path.GetExtension(name).TrimStart('.')}")
                };
            }).ToList();
        }

        private void Catalog(HttpListenerContext context)
        {
            if (!Directory.Exists(folder))
            {
                // the catalog itself is being downloaded: its download can be followed
                if (Interlocked.CompareExchange(ref catalogDownloadId, Interlocked.Increment(ref lastId), -1) == -1)
                {
                    transfers[catalogDownloadId] = new Transfer { Destination = folder, State = Progress };
                }

                Json(context, 503, new JObject { ["downloadid"] = catalogDownloadId });
                return;
            }

            var query = context.Request.QueryString;
            var filters = query.AllKeys.Where(k => k != null).ToList();
            var items = Items().Where(item => filters.All(key =>
            {
                var value = query[key];
                switch (key)
                {
                    case "s": return ((string)item["f"]).IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
                    case "f":
                    case "i":
                    case "u": return string.Equals((string)item[key], value, StringComparison.OrdinalIgnoreCase);
                    default: return item["d"].Any(entry => (string)entry == key + "=" + value);
                }
            })).ToList();

            Json(context, 200, new JObject
            {
                ["count"] = items.Count,
                ["ddt"] = "FILES",
                ["description"] = "files of " + folder,
                ["filterstring"] = context.Request.Url.Query.TrimStart('?'),
                ["lastchange"] = LastChange(),
                ["version"] = Directory.GetFiles(folder).Length,
                ["fileitems"] = new JArray(items)
            });
        }

        private DateTime LastChange()
        {
            return Directory.Exists(folder)
                       ? Directory.GetFiles(folder).Select(File.GetLastWriteTimeUtc).DefaultIfEmpty(Directory.GetLastWriteTimeUtc(folder)).Max()
                       : DateTime.MinValue;
        }

        private JObject State(bool force)
        {
            lock (transfers)
            {
                if (cachedState == null || force)
                {
                    var now = DateTime.UtcNow;
                    stateVersion++;
                    var ready = Directory.Exists(folder);
                    cachedState = new JObject
                    {
                        ["local"] = new JObject
                        {
                            ["mode"] = 2,
                            ["systemnumber"] = "",
                            ["ip"] = "127.0.0.1",
                            ["state"] = ready ? 0 : 1,
                            ["statemessage"] = ready ? "catalog ready" : "catalog not ready",
                            ["version"] = "stand-in " + stateVersion,
                            ["metastatus"] = new JArray(new JObject
                            {
                                ["ddt"] = "FILES",
                                ["lastsyncdate"] = now,
                                ["lastsuccessfulsyncdate"] = now,
                                ["catalogchangedate"] = LastChange(),
                                ["catalogversion"] = ready ? Directory.GetFiles(folder).Length : 0
                            })
                        },
                        ["rds"] = null,
                        ["upstreamoverallstate"] = 0,
                        ["upstream"] = new JArray()
                    };
                }

                return cachedState;
            }
        }

        private void Start(HttpListenerContext context, string rssidPattern)
        {
            var destination = (string)JObject.Parse(Server.ReadBody(context))["dest"];
            if (string.IsNullOrEmpty(destination))
            {
                Fail(context, 400, "no destination");
                return;
            }

            Regex pattern;
            try
            {
                pattern = new Regex("^(?:" + rssidPattern + ")$", RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                Fail(context, 400, "invalid rssid pattern");
                return;
            }

            var item = Directory.Exists(folder) ? Items().FirstOrDefault(i => pattern.IsMatch((string)i["i"])) : null;
            if (item == null)
            {
                Fail(context, 404, "no file with rssid " + rssidPattern);
                return;
            }

            var source = Path.Combine(folder, (string)item["f"]);
            var transfer = new Transfer { Destination = Path.Combine(destination, (string)item["f"]), Size = new FileInfo(source).Length, State = Progress };
            var id = Interlocked.Increment(ref lastId);
            transfers[id] = transfer;
            new Thread(() => Copy(source, transfer)) { IsBackground = true }.Start();
            Json(context, 200, new JObject { ["downloadId"] = id });
        }

        private void Copy(string source, Transfer transfer)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(transfer.Destination));
                using (var input = File.OpenRead(source))
                using (var output = File.Create(transfer.Destination))
                {
                    var buffer = new byte[bytesPerStep];
                    int read;
                    while (transfer.State == Progress && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        Interlocked.Add(ref transfer.Done, read);
                        Thread.Sleep(10);
                    }
                }

                if (transfer.State == Canceled) File.Delete(transfer.Destination);
                else transfer.State = Finished;
            }
            catch (Exception)
            {
                transfer.State = Error;
            }
        }

        private bool Find(HttpListenerContext context, string argument, out long id, out Transfer transfer)
        {
            transfer = null;
            if (!long.TryParse(argument, out id) || !transfers.TryGetValue(id, out transfer))
            {
                Fail(context, 404, "unknown download " + argument);
                return false;
            }

            return true;
        }

        private void Information(HttpListenerContext context, string argument)
        {
            if (!Find(context, argument, out var id, out var transfer)) return;
            if (id == catalogDownloadId && Directory.Exists(folder))
            {
                transfer.State = Finished;
            }

            var seconds = Math.Max((DateTime.UtcNow - transfer.Started).TotalSeconds, 0.001);
            var speed = (long)(transfer.Done / seconds);
            Json(context, 200, new JObject
            {
                ["code"] = transfer.State == Error ? 500 : transfer.State == Finished ? 200 : 206,
                ["dest"] = transfer.Destination,
                ["downloaded"] = transfer.Done,
                ["filesize"] = transfer.Size,
                ["progress"] = transfer.State == Finished ? 100 : transfer.Size == 0 ? 0 : (int)(100 * transfer.Done / transfer.Size),
                ["remainingtime"] = speed == 0 ? 0 : (int)((transfer.Size - transfer.Done) / speed),
                ["speed"] = speed,
                ["state"] = transfer.State
            });
        }

        private void Cancel(HttpListenerContext context, string argument)
        {
            if (!Find(context, argument, out var id, out var transfer)) return;
            if (transfer.State == Progress || transfer.State == Suspended)
            {
                transfer.State = Canceled;
            }

            Json(context, 200, new JObject { ["downloadId"] = id });
        }

        private static void Fail(HttpListenerContext context, int status, string error)
        {
            Json(context, status, new JObject { ["code"] = status, ["error"] = error });
        }

        private static void Json(HttpListenerContext context, int status, JToken body)
        {
            Server.Respond(context, status, "application/json", body.ToString(Formatting.None));
        }
    }
}
