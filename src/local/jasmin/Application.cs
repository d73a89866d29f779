/*
 * Binds the inherited HTTP CRUD calls to the jasmin Application model, so each request path
 * continues with sw/local/jasmin/application after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion Application for jasmin.local communacion
    /// </summary>
    public class Application : BaseProxy<com.galnotia.sw.model.local.jasmin.Application>
    {
        public Application(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
