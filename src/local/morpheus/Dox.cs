/*
 * Extends the shared CRUD proxy for the morpheus Dox model with file operations: listing the files
 * of a directory page by page, downloading a file's content or its original as a stream, uploading
 * bytes with optional name, index and breadcrumb metadata as a multipart form, and deleting a
 * file. Every method builds its URL from the server value, the session id, AppUrl and the
 * lowercased type name "dox", opens its own HttpClient, and treats only status 200 as success,
 * returning null or false otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.morpheus
{
    /// <summary>
    /// Implementaion Dox for morpheus.local communacion
    /// </summary>
    public class Dox : BaseProxy<com.galnotia.sw.model.local.morpheus.Dox>
    {
        public Dox(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/morpheus";
        
        /// <summary>
        /// Get all files for directory
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="DirectoryId">Directory Identification</param>
        public async Task<IEnumerable<model.local.morpheus.Dox>> GetFilesForDirectory(Guid SessionId, Guid DirectoryId, int Page = 0, int PageSize = 0)
        {
            // Page and PageSize go into the path as plain integers, so the defaults produce
            // .../dox/{directory id}/files/0/0.
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Dox).Name.ToLower()}/{DirectoryId.ToString("D")}/files/{Page}/{PageSize}").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                // A non-200 reply yields null, not an empty list.
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<IEnumerable<model.local.morpheus.Dox>>(stringResult);
            }
        }

        /// <summary>
        /// Get file by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="DoxId">Dox Identification</param>
        public async Task<Stream> GetFile(Guid SessionId, Guid DoxId)
        {
            // The Guid is interpolated without a format string, which uses the same default "D"
            // form as the other methods, e.g. 00000000-0000-0000-0000-000000000000.
            var url = new Uri(
                    $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Dox).Name.ToLower()}/{DoxId}/file").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                // The response body is passed back as a stream; GetAsync reads the whole content
                // by default before returning, so the stream is readable after the client is
                // disposed.
                return await response.Content.ReadAsStreamAsync();
            }
        }

        /// <summary>
        /// Get file original by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="DoxId">Dox Identification</param>
        public async Task<Stream> GetFileOriginal(Guid SessionId, Guid DoxId)
        {
            // Same as GetFile except for the final fileOriginal segment of the path.
            var url = new Uri(
                    $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Dox).Name.ToLower()}/{DoxId}/fileOriginal").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                return await response.Content.ReadAsStreamAsync();
            }
        }

        /// <summary>
        /// Upload file
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="BreadCrumb">Directory path</param>
        /// <param name="FileBytes">Dox data</param>
        /// <param name="FileName"></param>
        /// <param name="Name">Dox name, should be unique in directory</param>
        /// <param name="Indexes"></param>
        public async Task<model.local.morpheus.Dox> UploadFile(Guid SessionId, string BreadCrumb, byte[] FileBytes, string FileName, string Name = "", List<com.galnotia.sw.model.local.morpheus.Index> Indexes = null)
        {
            // The spaces inside the interpolation braces do not reach the string, so this yields
            // .../sw/local/morpheus/dox/upload.
            var url = new Uri($"{ baseUrl}/{ SessionId.ToString("D") }/{ AppUrl}/{ typeof(model.local.morpheus.Dox).Name.ToLower()}/upload").AbsoluteUri;
            using (var httpClient = new HttpClient())
            using (var content = new MultipartFormDataContent())
            {
                // A null, empty or blank Name, including the default "", leaves the name part out
                // of the form entirely.
                if (string.IsNullOrWhiteSpace(Name) == false)
                {
                    var nameContent = new StringContent(Name);
                    content.Add(nameContent, "name");
                }

                if (Indexes != null)
                {
                    // The whole Indexes list is sent as one JSON text part named indexes; a null
                    // list omits the part, while an empty list sends "[]".
                    string stringIndexes = JsonConvert.SerializeObject(Indexes);
                    var indexesContent = new StringContent(stringIndexes);
                    content.Add(indexesContent, "indexes");
                }

                //bread crumb is just metadata and not required
                if (string.IsNullOrWhiteSpace(BreadCrumb) == false)
                {
                    var breadCrumbContent = new StringContent(BreadCrumb);
                    content.Add(breadCrumbContent, "breadcrumb");
                }

                var fileContent = new ByteArrayContent(FileBytes);
                // The bytes go in a part named data with FileName as its filename; a null
                // FileBytes makes ByteArrayContent throw ArgumentNullException before any request
                // is sent.
                content.Add(fileContent, "data", FileName);

                var response = await httpClient.PostAsync(url, content);
                // The body is read before the status check, so on failure it is read and then
                // dropped.
                string stringResult = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    fileContent.Dispose();
                    return null;
                }
                  
                fileContent.Dispose();

                // On 200 the body is parsed as the stored Dox, which the caller receives in place
                // of the uploaded bytes.
                return JsonConvert.DeserializeObject<model.local.morpheus.Dox>(stringResult);
            }
        }

        /// <summary>
        /// Delete file by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="DoxId">Dox Identification</param>
        public async Task<bool> DeleteFile(Guid SessionId, Guid DoxId)
        {
            var url = new Uri(
$"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(model.local.morpheus.Dox).Name.ToLower()}/{DoxId}/file/delete").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                // The delete is a POST to .../dox/{id}/file/delete with no body; only status 200
                // counts as success.
                var response = await httpClient.PostAsync(url, null);
                return response.StatusCode == HttpStatusCode.OK;
            }
        }
    }
}
