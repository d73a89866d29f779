using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using com.galnotia.sw.client.proxy.dotnet.data;
using com.galnotia.sw.model;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet
{
    /// <summary>
    /// Implementaion base for morpheus.local communacion
    /// </summary>
    public abstract class BaseProxy<TEntity> : IBaseProxy<TEntity> where TEntity : BaseClass, new()
    {
        /// <summary>
        /// Server root read from the connection string. Every request URL starts with it, so it
        /// must not end in a slash or paths get a doubled separator.
        /// </summary>
        protected string baseUrl;

        /// <summary>
        /// app uri like sw/local/morpheus
        /// Must be overriden in all subclasses
        /// </summary>
        public abstract string AppUrl { get; }

        protected BaseProxy(string ConnectionString)
        {
            // Only the "server" key is read. Other keys in the connection string have no effect on
            // this proxy.
            baseUrl = ConnectionStringParser.GetValue(ConnectionString, "server");
        }

        /// <summary>
        /// Add new entity to local BD,
        /// Inserts when not existing, updates when Id is matching
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Entity">New or existing entity to update</param>
        /// <returns></returns>
        public virtual async Task<bool> AddAsync(Guid SessionId, TEntity Entity)
        {
            // Pattern {server}/{session}/{AppUrl}/{entity}, for example
            // .../3f2a...-.../sw/local/jasmin/usecase. The entity segment is the model type name
            // in lower case, so renaming a model class changes its route.
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                string stringEntity = JsonConvert.SerializeObject(Entity);
                using (var stringContent = new StringContent(stringEntity))
                {
                    stringContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    var response = await httpClient.PostAsync(url, stringContent);
                    // Only 200 counts as success. Other 2xx codes such as 201 or 204 return false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
        }

        /// <summary>
        /// Add new entity to local BD,
        /// Inserts when not existing, updates when Id is matching
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Entitys">New or existing entitys to update</param>
        /// <returns></returns>
        public virtual async Task<bool> AddRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys)
        {
            // Starts true, so an empty sequence reports success without sending any request.
            bool result = true;
            foreach (TEntity Entity in Entitys)
            {
                // Requests run one at a time. The &= keeps going after a failure, so every entity
                // is still sent and one false makes the whole result false.
                result &= await AddAsync(SessionId, Entity);
            }

            return result;
        }

        /// <summary>
        /// Get all entities from local BD
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        public virtual async Task<IEnumerable<TEntity>> GetAllAsync(Guid SessionId)
        {
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}").AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                // Any non-200 status gives null rather than an empty list. Callers must tell this
                // apart from an empty result.
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<IEnumerable<TEntity>>(stringResult);
            }
        }

        /// <summary>
        /// Get entity by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Id">identification</param>
        public virtual async Task<TEntity> GetByIdAsync(Guid SessionId, Guid Id)
        {
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}/{Id.ToString("D")}")
                .AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<TEntity>(stringResult);
            }
        }

        /// <summary>
        /// Get entities matching an expression that the back end interprets, one page at a time.
        /// PageSize 0 means all matching entities; else the page Page of PageSize entities,
        /// counting from 0.
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Expression">Criteria for the entities</param>
        /// <param name="Page">Page number, from 0</param>
        /// <param name="PageSize">Entities per page, 0 for all</param>
        public virtual async Task<IEnumerable<TEntity>> GetAsync(Guid SessionId, string Expression, Int32 Page = 0, Int32 PageSize = 0)
        {
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}/query/{WebUtility.UrlEncode(Expression)}/{Page}/{PageSize}")
                .AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode != HttpStatusCode.OK)
                    return null;

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<IEnumerable<TEntity>>(stringResult);
            }
        }

        /// <summary>
        /// Get the first entity matching an expression
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Expression">Criteria for the entity</param>
        /// <returns>null when none matches or the request failed</returns>
        public virtual async Task<TEntity> GetOneAsync(Guid SessionId, string Expression)
        {
            var entities = await GetAsync(SessionId, Expression, 0, 1);
            return entities?.FirstOrDefault();
        }

        /// <summary>
        /// Sends a free-form expression that the back end interprets. The caller chooses the result
        /// type T. Any non-200 status yields default(T), which is null for reference types and zero
        /// or false for value types.
        /// </summary>
        public async Task<T> GetQueryAsync<T>(Guid SessionId, string Expression)
        {
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}/query/{WebUtility.UrlEncode(Expression)}")
                .AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode != HttpStatusCode.OK)
                    return default(T);

                string stringResult = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<T>(stringResult);
            }
        }

        public string Escapify(string value)
        {
            // Puts a backslash before ( ) [ ] and before the backslash itself. For example, "a(b)"
            // becomes "a\(b\)", which is then URI-escaped. A null value throws.
            var escaped = string.Concat(value.Select(x => (x =='(' || x == ')' || x == '[' || x == ']' || x == '\\') ?
"\\"+x.ToString() : x.ToString()));
            return Uri.EscapeUriString(escaped);
        }

        /// <summary>
        /// Remove entities matching an expression
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Expression">Criteria for the entities</param>
        /// <returns>false when the entities could not be read or one removal failed</returns>
        public virtual async Task<bool> RemoveAsync(Guid SessionId, string Expression)
        {
            var entities = await GetAsync(SessionId, Expression);
            if (entities == null)
                return false;

            return await RemoveRangeAsync(SessionId, entities);
        }

        /// <summary>
        /// Remove entity by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Id">identification</param>
        public virtual async Task<bool> RemoveByIdAsync(Guid SessionId, Guid Id)
        {
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}/{Id.ToString("D")}/delete")
                .AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                // Delete is a POST to .../{id}/delete with an empty body, not an HTTP DELETE.
                var response = await httpClient.PostAsync(url, null);
                return response.StatusCode == HttpStatusCode.OK;
            }
        }

        /// <summary>
        /// Remove entities by Id
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Entitys">identificators</param>
        public virtual async Task<bool> RemoveRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys)
        {
            bool result = true;
            foreach (TEntity Entity in Entitys)
            {
                // Only each entity's Id is used. Its other fields are ignored.
                result &= await RemoveByIdAsync(SessionId, Entity.Id);
            }

            return result;
        }

        /// <summary>
        /// Update entity
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Entity">Existing entity to update</param>
        /// <returns></returns>
        public virtual async Task<bool> UpdateAsync(Guid SessionId, TEntity Entity)
        {
            // The target id comes from Entity.Id, so the entity must already carry its stored Id.
            var url = new Uri(
                $"{baseUrl}/{SessionId.ToString("D")}/{AppUrl}/{typeof(TEntity).Name.ToLower()}/{Entity.Id.ToString("D")}/update")
                .AbsoluteUri;
            using (var httpClient = new HttpClient())
            {
                string stringEntity = JsonConvert.SerializeObject(Entity);
                using (var stringContent = new StringContent(stringEntity))
                {
                    stringContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    var response = await httpClient.PostAsync(url, stringContent);
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
        }

        /// <summary>
        /// Update entity
        /// </summary>
        /// <param name="SessionId">For future authentification</param>
        /// <param name="Entitys">Existing entitys to update</param>
        /// <returns></returns>
        public virtual async Task<bool> UpdateRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys)
        {
            bool result = true;
            foreach (TEntity Entity in Entitys)
            {
                result &= await UpdateAsync(SessionId, Entity);
            }

            return result;
        }
    }
}
