using com.galnotia.sw.client.proxy.dotnet.data;
using com.galnotia.sw.model.license.system;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace com.galnotia.sw.client.proxy.dotnet.core.system
{
    /// <summary>
    /// Represents a session for making authenticated API calls.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Taken as given from the connection string. Every request path starts with '/', so the
        /// value is expected without a trailing slash.
        /// </summary>
        private string baseUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="Session"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string containing server information.</param>
        public Session(string connectionString)
        {
            // Throws ArgumentException when the connection string is blank or has no "server"
            // entry, so a Session never exists without a base address.
            this.baseUrl = ConnectionStringParser.GetValue(connectionString, "server");
        }

        /// <summary>
        /// Performs a login using the provided credentials and returns a session ID.
        /// </summary>
        /// <param name="credential">The credential object containing login information.</param>
        /// <returns>A task representing the asynchronous operation, with the result being the session ID as a <see cref="Guid"/>.</returns>
        public async Task<Guid> CredentialLoginAsync(Credential credential)
        {
            // Each call creates and disposes its own HttpClient, so no connection state is shared
            // between calls on the same Session.
            using (var httpClient = new HttpClient())
            {
                var url = $"{this.baseUrl}/sw/core/system/session/credentiallogin";
                var stringEntity = JsonConvert.SerializeObject(credential);
                using (var httpContent = new StringContent(stringEntity))
                {
                    // StringContent defaults to text/plain, so the JSON content type is set
                    // explicitly before posting.
                    httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    var response = await httpClient.PostAsync(url, httpContent);
                    
                    // Any status other than 200 is reported as Guid.Empty rather than an
                    // exception, so callers must check for Guid.Empty before using the result.
                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                        return Guid.Empty;

                    var stringGuid = await response.Content.ReadAsStringAsync();
                    // The body is a JSON string literal, for example "\"3f2504e0-...\"", so the
                    // quotes are stripped before parsing.
                    stringGuid = stringGuid.Replace("\"", "");
                    // Guid.Parse throws FormatException if a 200 body does not hold a GUID.
                    return Guid.Parse(stringGuid);
                }
            }
        }

        /// <summary>
        /// Performs a logout using the provided session ID.
        /// </summary>
        /// <param name="SessionId">The session ID to be logged out.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        public async Task<bool> CredentialLogoutAsync(Guid SessionId)
        {
            using (var httpClient = new HttpClient())
            {
                var url = $"{this.baseUrl}/sw/core/system/session/credentiallogout/{SessionId}";
                // No body is sent. The session ID travels only in the URL path.
                var response = await httpClient.PostAsync(url, null);
                return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
        }

        /// <summary>
        /// Registers a mandate within the session.
        /// </summary>
        /// <param name="SessionId">The session ID.</param>
        /// <param name="MandateId">The mandate ID to be registered.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        public async Task<bool> MandateRegisterAsync(Guid SessionId, Guid MandateId)
        {
            using (var httpClient = new HttpClient())
            {
                var url = $"{this.baseUrl}/sw/core/system/session/mandateregister/{SessionId}/{MandateId}";
                // Both IDs go into the path in the default Guid format, 32 hex digits with
                // hyphens.
                var response = await httpClient.PostAsync(url, null);
                return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
        }

        /// <summary>
        /// Retrieves a list of mandates by credential for the given session ID.
        /// </summary>
        /// <param name="SessionId">The session ID.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a list of <see cref="MandateLogin"/> objects.</returns>
        public async Task<List<MandateLogin>> MandateGetByCredentialAsync(Guid SessionId)
        {
            using (var httpClient = new HttpClient())
            {
                var url = $"{this.baseUrl}/sw/core/system/session/mandategetbycredential/{SessionId}";
                var response = await httpClient.GetAsync(url);
                // Any status other than 200 is reported as null, whatever the body holds.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    return null;

                var stringJson = await response.Content.ReadAsStringAsync();
                // If the body is the JSON literal null, the result is null rather than an empty
                // list.
                return JsonConvert.DeserializeObject<List<MandateLogin>>(stringJson);
            }
        }
    }
}
