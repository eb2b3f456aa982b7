using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using BririNor.Helpers;
using Newtonsoft.Json;

namespace App.Controls
{
    /// <summary>
    /// A router at one of this machine's gateways, reached through its web API. The router
    /// describes itself with the members marked JsonProperty (its discovery record,
    /// BriveriaRouterInfo); the rest is the address it answered at and this program's login state.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class GatewayInfo
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// Host (and port) of the router's web API.
        /// </summary>
        public string ip { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public bool WifiSupported { get; set; }

        [JsonProperty]
        public bool GameboostSupported { get; set; }

        [JsonProperty]
        public bool GeforceNowSupported { get; set; }

        public string Password { get; set; }

        public string _Account { get; set; }

        public string _Password { get; set; }

        public ToggleState WifiVisibility => State(WifiSupported);

        public ToggleState GameboostVisibility => State(GameboostSupported);

        public bool IsConnected => Authorization != null && Authorization.Result == 0;

        public bool IsGeforceNowReady => IsConnected && GeforceNowSupported;

        public BriveriaRouterAuthorization Authorization { get; set; }

        private ToggleState State(bool supported)
        {
            if (!supported)
                return ToggleState.Unsupported;
            return IsConnected ? ToggleState.On : ToggleState.Off;
        }

        /// <summary>
        /// Logs in to the router; a refused or failed login leaves a nonzero Result and its message.
        /// </summary>
        public void Login(string account, string password)
        {
            try
            {
                Authorization = Call<BriveriaRouterAuthorization>(ip, "login", new { account, password });
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is JsonException)
            {
                Authorization = new BriveriaRouterAuthorization { Result = -1, ResultMsg = ex.Message };
            }
        }

        /// <summary>
        /// Asks the router at address for its information; the routers it reports, none when it
        /// does not answer.
        /// </summary>
        public static IList<BriveriaRouterInfo> Discover(string address)
        {
            try
            {
                IList<BriveriaRouterInfo> routers = Call<BriveriaRouterDiscover>(address, "info", null).DUT_PKT_GET_INFO ?? new List<BriveriaRouterInfo>();
                foreach (BriveriaRouterInfo router in routers)
                    router.ip = address;
                return routers;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is JsonException)
            {
                return new List<BriveriaRouterInfo>();
            }
        }

        /// <summary>
        /// The routers at the router address setting, or else at this machine's gateways.
        /// </summary>
        public static List<GatewayInfo> FindRouters()
        {
            IEnumerable<string> addresses = string.IsNullOrEmpty(ConfigHolder.Current.RouterAddress)
                ? new NetworkInterfaceList(ConnectionMode.WithGateway)
                    .SelectMany(i => i.Interface.GetIPProperties().GatewayAddresses)
                    .Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(g => g.Address.ToString()).Distinct()
                : new[] { ConfigHolder.Current.RouterAddress };
            return addresses.SelectMany(Discover).Cast<GatewayInfo>().ToList();
        }

        private static T Call<T>(string address, string path, object body)
        {
            string url = "http://" + address + "/" + path;
            HttpResponseMessage reply = body == null
                ? http.GetAsync(url).GetAwaiter().GetResult()
                : http.PostAsync(url, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
            string json = reply.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            return JsonConvert.DeserializeObject<T>(json) ?? throw new JsonSerializationException(url);
        }
    }
}
