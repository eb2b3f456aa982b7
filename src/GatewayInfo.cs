using System;
using BririNor.Helpers;

namespace App.Controls
{
    /// <summary>
    /// A router at one of this machine's gateways, reached through its web API.
    /// </summary>
    public class GatewayInfo
    {
        public string ip { get; set; }

        public string Password { get; set; }

        public string _Account { get; set; }

        public string _Password { get; set; }

        public ToggleState WifiVisibility { get; set; }

        public ToggleState GameboostVisibility { get; set; }

        public bool IsConnected { get; set; }

        public bool IsGeforceNowReady { get; set; }

        public BriveriaRouterAuthorization Authorization { get; set; }

        public void Login(string account, string password)
        {
            throw new NotImplementedException();
        }
    }
}
