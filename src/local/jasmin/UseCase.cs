/*
 * Binds the inherited HTTP CRUD calls to the jasmin UseCase model, so each request path continues
 * with sw/local/jasmin/usecase after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion UseCase for jasmin.local communacion
    /// </summary>
    public class UseCase : BaseProxy<com.galnotia.sw.model.local.jasmin.UseCase>
    {
        public UseCase(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
