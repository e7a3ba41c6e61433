/*
 * Requests a table as JSON from the service at App.BaseUri and returns one field of the first
 * record, or an empty string when the response status is not a success.
 */
using System;
using System.Threading.Tasks;

using System.Net.Http;

namespace GarleRo
{
    public class AWSDataStore
    {

        /// <summary>
        /// One static client is shared by every call.
        /// </summary>
        static HttpClient client = new HttpClient();
         
        public static async Task<string> GetTableJSON(string table, string field)
        {
            string fieldVal = String.Empty;


            var uri = App.BaseUri + "SQL/GetTableJSON?table=" + table;
            HttpResponseMessage response = await client.GetAsync(uri);
            if (response.IsSuccessStatusCode)
            {
                dynamic parsed = Newtonsoft.Json.Linq.JObject.Parse(await response.Content.ReadAsStringAsync());
                // Expects the response to hold a Records array with at least one entry.
                fieldVal = parsed.Records[0][field];
            }

            return fieldVal;
        }
    }
}
