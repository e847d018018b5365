namespace ClubWebApi
{
    using System = global::System;

    /// <summary>
    /// What MemberClient, OfferClient and CardClient share: the base URL, taken from the environment variable
    /// CLUB_API_URL (default http://localhost:5080), one HttpClient, and the call itself, with JSON by Newtonsoft.
    /// An answer other than 2xx throws SwaggerException.
    /// </summary>
    public abstract class ClubClientBase
    {
        private static readonly System.Net.Http.HttpClient _httpClient = new System.Net.Http.HttpClient();

        protected ClubClientBase()
        {
            BaseUrl = System.Environment.GetEnvironmentVariable("CLUB_API_URL") ?? "http://localhost:5080";
        }

        public string BaseUrl { get; set; }

        /// <summary>
        /// Sends to BaseUrl/route with the query given as name, value pairs (null values are left out) and the body, if
        /// any, as JSON, and reads the answer as T.
        /// </summary>
        protected async System.Threading.Tasks.Task<T> SendAsync<T>(System.Net.Http.HttpMethod method, string route, object body, params object[] query)
        {
            var url = new System.Text.StringBuilder(BaseUrl.TrimEnd('/')).Append('/').Append(route);
            var separator = '?';
            for (int i = 0; i < query.Length; i += 2)
            {
                if (query[i + 1] == null)
                    continue;
                var value = System.Convert.ToString(query[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                url.Append(separator).Append(query[i]).Append('=').Append(System.Uri.EscapeDataString(value));
                separator = '&';
            }

            using (var request = new System.Net.Http.HttpRequestMessage(method, url.ToString()))
            {
                if (body != null)
                    request.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json");
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    var headers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                    foreach (var header in response.Headers)
                        headers[header.Key] = header.Value;
                    foreach (var header in response.Content.Headers)
                        headers[header.Key] = header.Value;

                    var status = ((int)response.StatusCode).ToString();
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new SwaggerException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);

                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(text);
                    }
                    catch (System.Exception exception)
                    {
                        throw new SwaggerException("Could not deserialize the response body.", status, text, headers, exception);
                    }
                }
            }
        }
    }
}
