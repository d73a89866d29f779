/*
 * Binds the inherited HTTP CRUD calls to the hannibal Repaction model, so each request path
 * continues with sw/local/hannibal/repaction after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.hannibal
{
    /// <summary>
    /// Implementaion Repaction for hannibal.local communacion
    /// </summary>
    public class Repaction : BaseProxy<com.galnotia.sw.model.local.hannibal.Repaction>
    {
        public Repaction(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/hannibal";
    }
}
