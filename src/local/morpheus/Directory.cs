/*
 * Extends the shared CRUD proxy for the morpheus Directory model with two tree operations: reading
 * the child directories under a parent, and asking the server to delete a directory together with
 * everything beneath it. Both build their URL the same way the base class does, from the server
 * value, the session id and AppUrl, and each call opens and disposes its own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.morpheus
{
    /// <summary>
    /// Implementaion Directory for morpheus.local communacion
    /// </summary>
    public class Directory : BaseProxy<com.galnotia.sw.model.local.morpheus.Directory>
    {
        public Directory(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/morpheus";

        /// <summary>
        /// Gets the nodes inside the directory
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="DirectoryIdParent"></param>
        /// <returns></returns>
        public async Task<IEnumerable<model.local.morpheus.Directory>> GetNodes(Guid SessionId, Guid DirectoryIdParent)
        {
            // The path is {server}/{session}/sw/local/morpheus/directory/{parent id}/nodes; the
            // "D" format writes the Guid as hyphenated digits without braces.
            var url = new Uri(
    $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Directory).Name.ToLower()}/{DirectoryIdParent.ToString("D")}/nodes").AbsoluteUri;

            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                // Any status other than 200, including other 2xx codes, yields null rather than an
                // empty list, so callers must tell null apart from no children.
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<IEnumerable<model.local.morpheus.Directory>>(stringResult);
            }
        }

        /// <summary>
        /// Delete node with all children recursively
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="DirectoryId"></param>
        /// <returns></returns>
        public async Task<bool> DeleteRecursively(Guid SessionId, Guid DirectoryId)
        {
            var url = new Uri(
$"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Directory).Name.ToLower()}/{DirectoryId.ToString("D")}/delete/recursively").AbsoluteUri;

            using (var httpClient = new HttpClient())
            {
                // Posted with no body; the directory id in the path is all the server receives.
                var response = await httpClient.PostAsync(url, null);
                if (response.StatusCode != HttpStatusCode.OK)
                    return false;

                string stringResult = await response.Content.ReadAsStringAsync();
                // Success needs both a 200 and a body that Convert.ToBoolean reads as true, such
                // as "true" or "True"; a body of "false" gives false, and any other text throws
                // FormatException instead of returning.
                return Convert.ToBoolean(stringResult);
            }
        }
    }
}
