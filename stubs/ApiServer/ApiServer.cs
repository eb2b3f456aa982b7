// Stand-in for the program's web service (the server behind ApiClient, addressed by the ServerUrl
// setting). It knows none of the hidden endpoint or field names: its command line tells it which
// path is which service and which form field carries a reported group, and it answers from what it
// was sent, one request at a time. Licence, login and product-information requests (any other
// path) are always refused.
//   ApiServer <port> <version> group=<path> field=<group field> upload=<path> load=<path>
//             check=<path> time=<path> [pool=<host[:port]>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Stubs
{
    public sealed class ApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string version;
        private readonly Dictionary<string, string> options;
        private readonly Dictionary<string, string> routes;
        private readonly Dictionary<string, string> groups = new Dictionary<string, string>();
        private string profile;

        public ApiServer(string[] args)
        {
            version = args[1];
            options = args.Skip(2).Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a[1].Trim('/'));
            options.TryAdd("pool", "127.0.0.1");
            routes = options.Where(o => o.Key != "field" && o.Key != "pool").ToDictionary(o => o.Value, o => o.Key);
            listener.Prefixes.Add($"http://127.0.0.1:{int.Parse(args[0])}/");
            listener.Start();
            Task.Run(Serve);
        }

        public static void Main(string[] args)
        {
            using var server = new ApiServer(args);
            Console.WriteLine("ApiServer listening on 127.0.0.1:" + args[0] + "; Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    using HttpListenerResponse response = context.Response;
                    response.StatusCode = 400;
                    (int status, object reply) = Answer(context.Request);
                    response.StatusCode = status;
                    if (reply != null)
                    {
                        response.ContentType = "application/json";
                        response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(reply));
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private (int, object) Answer(HttpListenerRequest request)
        {
            var fields = HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            routes.TryGetValue(request.Url.AbsolutePath.Trim('/'), out string route);
            switch (route)
            {
                case "group":
                    // The executable is told apart by all its fields but the group.
                    string key = string.Join("\n", fields.AllKeys.Where(k => k != options["field"]).OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + fields[k]));
                    string group = fields[options["field"]];
                    if (group != null)
                    {
                        groups[key] = group;
                    }
                    else if (!groups.TryGetValue(key, out group))
                    {
                        return (404, null);
                    }
                    return int.TryParse(group, out int number) ? (200, new { T = number }) : (400, null);
                case "upload":
                    profile = fields[0];
                    return (200, new { detail = profile });
                case "load":
                    return profile == null ? (404, null) : (200, new { detail = profile });
                case "check":
                    return (200, new { ver = version });
                case "time":
                    return (200, new { pool = options["pool"] });
                default:
                    return (403, null);
            }
        }
    }
}
