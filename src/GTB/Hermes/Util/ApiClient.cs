using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GTB.Hermes.Util
{
    /// <summary>
    /// How a request to the program's web service is sent.
    /// </summary>
    public enum RequestOptions
    {
        fye,
    }

    /// <summary>
    /// Sends requests to the program's web service (the ServerUrl setting) and reads its JSON replies.
    /// </summary>
    public static class ApiClient
    {
        public static Task<T> cdc<T>(string endpoint, Dictionary<string, string> args, RequestOptions options)
        {
            throw new NotImplementedException();
        }

        public static Task<T> cdd<T>(string endpoint, Dictionary<string, string> args, RequestOptions options)
        {
            throw new NotImplementedException();
        }

        public static Task<T> cde<T>(string endpoint, Dictionary<string, string> args, RequestOptions options)
        {
            throw new NotImplementedException();
        }

        public static Task<T> cdf<T>(string endpoint)
        {
            throw new NotImplementedException();
        }
    }
}
