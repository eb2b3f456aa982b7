using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using App.Controls;
using Newtonsoft.Json;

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
    /// PostAsync posts the form fields; GetAsync gets. A refused request throws HttpRequestException.
    /// </summary>
    public static class ApiClient
    {
        private static readonly HttpClient http = new HttpClient();

        public static async Task<T> GetAsync<T>(string endpoint)
        {
            using HttpResponseMessage response = await http.GetAsync(Address(endpoint));
            return await Read<T>(response);
        }

        public static async Task<T> PostAsync<T>(string endpoint, Dictionary<string, string> args, RequestOptions options)
        {
            using var content = new FormUrlEncodedContent(args ?? new Dictionary<string, string>());
            using HttpResponseMessage response = await http.PostAsync(Address(endpoint), content);
            return await Read<T>(response);
        }

        private static Uri Address(string endpoint) => new Uri(new Uri(ConfigHolder.Current.ServerUrl), endpoint);

        private static async Task<T> Read<T>(HttpResponseMessage response)
        {
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
