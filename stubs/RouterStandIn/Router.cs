// Stand-in for a router's web API (a device that can't be had here). It answers what GatewayInfo
// and the router list ask (GET /info, POST /login) with the BririNor.Helpers reply types, and
// accepts only the account it was started with.
// Start: dotnet run --project stubs/RouterStandIn -- <port> <account> <password> [name]
// It listens on http://127.0.0.1:<port>/ until stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BririNor.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RouterStandIn
{
    public sealed class Router : IDisposable
    {
        public const string Refused = "Wrong account or password";

        private readonly HttpListener listener = new HttpListener();
        private readonly string account;
        private readonly string password;
        private readonly string name;

        /// <summary>
        /// The router's game-boost (QoS) settings, reported to a logged-in client.
        /// </summary>
        private readonly BriveriaRouterAuthorization qos = new BriveriaRouterAuthorization
        {
            Adaptive = new BriveriaRouterAdaptive { Customize = new List<int>() },
            Traditional = new BriveriaRouterTraditional(),
        };

        public static void Main(string[] args)
        {
            using (new Router(int.Parse(args[0]), args[1], args[2], args.Length > 3 ? args[3] : "RouterStandIn"))
            {
                Console.WriteLine("Router stand-in on http://127.0.0.1:" + args[0] + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public Router(int port, string account, string password, string name)
        {
            this.account = account;
            this.password = password;
            this.name = name;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Serve);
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
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }
                object reply = Answer(context.Request);
                context.Response.StatusCode = reply == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(reply == null ? "" : JsonConvert.SerializeObject(reply));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private object Answer(HttpListenerRequest request)
        {
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/info")
            {
                return new BriveriaRouterDiscover
                {
                    DUT_PKT_GET_INFO = new List<BriveriaRouterInfo>
                    {
                        new BriveriaRouterInfo { Name = name, WifiSupported = true, GameboostSupported = true, GeforceNowSupported = true },
                    },
                };
            }
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/login")
            {
                JObject login = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                if ((string)login["account"] == account && (string)login["password"] == password)
                    return qos;
                return new BriveriaRouterAuthorization { Result = 1, ResultMsg = Refused };
            }
            return null;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
