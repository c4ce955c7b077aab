/*
 * Checks a ReCaptcha answer by posting the caller's key, client address, challenge and response as
 * a form to the endpoint named by RECAPTCHA_VERIFY_URI, or a fixed default when it is unset, and
 * accepts it only on a success status whose body starts with "true".
 */
using System.Collections.Generic;
using System.Net.Http;

namespace VallaLio.Seed.Captcha.ReCaptcha
{
    /// <summary> Defines the <see cref="ReCaptchaCaptcha" />  </summary>
    public class ReCaptchaCaptcha : ICaptcha
    {

        /// <summary> The verification Uri </summary>
        private static readonly string Uri = System.Environment.GetEnvironmentVariable("RECAPTCHA_VERIFY_URI") ?? "https://www.google.com/recaptcha/api/verify";

        /// <summary> The IsValid </summary>
        /// <param name="values">The values<see cref="Dictionary{string, string}"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool IsValid(Dictionary<string, string> values)
        {
            using (var client = new HttpClient())
            {
                // All four dictionary keys must be present, since the indexer throws
                // KeyNotFoundException for a missing one.
                var privateKey = values["PrivateKey"];
                var remoteip = values["UserHostAddress"];

                var form = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("privatekey", privateKey),
                    new KeyValuePair<string, string>("remoteip" , remoteip),
                    new KeyValuePair<string, string>("challenge", values["ReCaptchaChallenge"]),
                    new KeyValuePair<string, string>("response", values["ReCaptchaResponse"])
                };

                // Blocking on Result means a network failure throws an AggregateException instead
                // of returning false.
                HttpResponseMessage response = client.PostAsync(Uri, new FormUrlEncodedContent(form)).Result;
                // The body is read only after a success status, so an error reply is rejected
                // without reading its content.
                return response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result.StartsWith("true");
            }
        }
    }
}
